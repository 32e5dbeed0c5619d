using UnityEngine;

/// <summary>
/// Fires the chosen gun's bullet from the gun's position and rotation, no faster than fireRate.
/// </summary>
public class GunShooter : MonoBehaviour {

	public static GunShooter instance = null;

	/// <summary>
	/// One bullet prefab per gun, in GUN_ID order (gun 1 first).
	/// </summary>
	public GameObject[] bullets;
	public float fireRate = 0.1f;
	public bool Shooting;

	GameObject bullet;
	float nextFire;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		// The tutorial has no chosen weapon, so it fires gun 1.
		if (Application.loadedLevelName == "Tutorial Scene")
			bullet = bullets[0];
		else
			bullet = bullets[PlayerPrefs.GetInt(MyEnums.GUN_ID) - 1];
	}

	public void Shoot ()
	{
		if (Time.time < nextFire)
			return;
		nextFire = Time.time + fireRate;
		Instantiate(bullet, transform.position, transform.rotation);
	}
}
