/*
 * Destroys its object once bodyStayTime seconds of game time have passed since Start.
 */
using UnityEngine;

public class RemoveBody : MonoBehaviour {
	
	[HideInInspector]
	public float bodyStayTime = 5.0f;
	float startTime;
	
	void Start () 
	{
		startTime = Time.time;
	}
	
	
	void FixedUpdate () 
	{
		if (startTime + bodyStayTime < Time.time)
			Destroy(gameObject);
	}
}
