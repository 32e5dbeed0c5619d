/*
 * Walks the object along the waypoint array with a CharacterController and restarts from the first
 * waypoint after the last. Within 40 units of the first waypoint it sends ActivatePlayer upward
 * once. Within 30 units, and unless its name contains "Tripod", it raycasts toward that waypoint
 * about every 3 seconds and lowers InGameUI.playerHealth when the ray hits an "AI" collider. On
 * death it disables itself and adds RemoveBody, and on destruction it adds to the level score.
 */
using UnityEngine;

public class Test2 : MonoBehaviour
{
	
	public Transform[] waypoint;
	public float speed;
	private int currentWaypoint;
	private Animator anim;
	private CharacterController character;
	private Vector3 lastPos;
	public bool istarget;
	private bool isPlayerActive = false;
	bool loop = true;
	public static int death_count = 0;
	public float x_factor;

	void Start ()
	{
		character = GetComponent<CharacterController> ();
		anim = GetComponent<Animator> ();
		lastPos = transform.position;
		// death_count is static and shared by all instances, so each instance's Start sets it back
		// to zero.
		death_count = 0;
		// Integer division truncates before the value becomes a float, so a width of 1000 gives
		// 15, not 15.625.
		x_factor = Screen.width / 64;
	}
	
	void FixedUpdate ()
	{
		DoAction ();

		// Once every 3 s: in the fixed step nearest each multiple of 3.
		if (!(name.Contains("Tripod")) && Vector3.Distance(transform.position, waypoint[0].position) < 30 && (Time.time + Time.deltaTime / 2) % 3 < Time.deltaTime)
		{
			ChkForRayCast ();
		}
		
		if(Vector3.Distance(transform.position, waypoint[0].position) < 40 && !isPlayerActive)
		{
			GetComponent<Collider>().SendMessageUpwards ("ActivatePlayer",SendMessageOptions.DontRequireReceiver);	
			// This flag makes ActivatePlayer go out only once.
			isPlayerActive = true;
		}
	}

	RaycastHit hit;
	void ChkForRayCast ()
	{
		Vector3 cPoint = new Vector3 (transform.localPosition.x, transform.position.y + 1, transform.localPosition.z);
		Vector3 norDir = (waypoint [0].position - cPoint).normalized;
		Debug.DrawRay (cPoint, norDir * 30, Color.white);
		// The hit must be tagged "AI" and must not belong to this object's own hierarchy.
		if (Physics.Raycast (cPoint, Quaternion.AngleAxis (0, transform.up) * norDir, out hit, 30) && hit.transform.root != transform && hit.collider.tag == "AI") 
		{
			Debug.DrawRay (cPoint, Quaternion.AngleAxis (0, transform.up) * norDir * 30, Color.red);
			InGameUI.playerHealth -= x_factor;
			InGameUI.instance.ShowDamageAnim ();
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "BlastHere") {
			GetComponent<Collider>().SendMessageUpwards ("ApplyDamage",100,SendMessageOptions.DontRequireReceiver);
			RCCAICarController.isStop = true;
			LevelManager.instance.LevelFail ();
		}
	}

	void ApplyDamage (int damage)
	{
		// Killed: it stops walking and shooting, and the body goes after bodyStayTime.
		enabled = false;
		gameObject.AddComponent<RemoveBody> ();
	}

	void DoAction ()
	{
		if (currentWaypoint < waypoint.Length) {
			Vector3 target = waypoint [currentWaypoint].position;
			target.y = transform.position.y;
			Vector3 moveDirection = target - transform.position;
        
			// Within 1 unit the object snaps onto the target and moves to the next waypoint.
			if (moveDirection.magnitude < 1) {
				transform.position = target;
				currentWaypoint++;


			}
			else {
				transform.LookAt (target,new Vector3(0,180,0));

				character.SimpleMove (moveDirection.normalized * speed * Time.smoothDeltaTime);
				
			}
            
		}
		else if (loop) {

			currentWaypoint = 0;

		}

	}

	void OnDestroy ()
	{
		if (istarget) {
			// Targets add 100 points and count toward death_count, while other objects add 10.
			LevelManager.Level_Score += 100;
			death_count++;
		} else
			LevelManager.Level_Score += 10;
	}


}
