/*
 * Spins the object around z while the gun fires, then lets the spin wind down.
 */
using UnityEngine;

public class TurretRotation : MonoBehaviour
{
	public float speed;
	
	void Start () {
	}

	void Update () {
		if (GunShooter.instance.Shooting)
		{
			speed = 500f * Time.smoothDeltaTime;
			transform.Rotate (0 , 0 , speed);
		}
		else
		{
			speed -= 10f * Time.smoothDeltaTime;
			// Once speed goes negative the turret stops rather than spinning backwards.
			if (speed >=0)
				transform.Rotate (0 , 0 , speed);
		}
	}
}
