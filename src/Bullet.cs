/*
 * A projectile casts a ray along its facing up to Raylength units ahead, once in Start and again
 * every frame in Update. The first collider the ray hits can spawn a particle matched by tag. It
 * can also raise kill counters in PlayerPrefs, keyed by the collider's name or tag, and unlock
 * achievements that pay coins. The hit then destroys the bullet. Update turns the bullet to face
 * its Rigidbody velocity, so the ray follows a curving path. If nothing is hit, Start's timed
 * Destroy removes the bullet after LifeTime seconds.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{
	//For Contact Particle
	public GameObject[] ParticleHit;
	/// <summary>
	/// Parallel to ParticleHit: HitTagLists[a] is the tag whose effect is ParticleHit[a]. The two
	/// arrays must have the same length, or no particle spawns at all.
	/// </summary>
	public string[] HitTagLists;
	
	RaycastHit hit;
	
	public int LifeTime = 3;
	/// <summary>
	/// Each frame checks this many world units ahead of the bullet, so a hit is found before the
	/// bullet reaches the object.
	/// </summary>
	public int Raylength = 100;
	
	public int Damage = 100;
	public int ForceHit = 10;
	
	void HitTarget(Collider collision)
	{

	}
	
	void Start () 
	{
		RayShoot();
	    Destroy (gameObject, LifeTime);	
	}
	
	void Update()
	{
		RayShoot();
		
		// Aligns the next ray with the travel direction, so a bullet arcing under gravity casts
		// along its current heading.
		if(GetComponent<Rigidbody>())
	    	transform.forward = Vector3.Normalize (GetComponent<Rigidbody>().velocity);
	}
	
	void ParticleHitted(RaycastHit hit)
	{
		if(ParticleHit.Length > 0 && HitTagLists.Length == ParticleHit.Length)
		{
			// A tag with no match falls back to index 0, so ParticleHit[0] is the default effect.
			// Example: with tags {"Wall","Somalian"}, a hit on "Somalian" gives i = 1 and a hit on
			// "Ground" gives i = 0.
			int i = 0;
			for(int a = 0;a < HitTagLists.Length;a++)
			{ 
				if(hit.collider.tag == HitTagLists[a])
				{
					i = a;
					break;
				}
			}
			
			GameObject particle = Instantiate(ParticleHit[i], hit.point, Quaternion.identity) as GameObject;
			// Points the effect out of the struck surface; the effect is removed after one second.
			particle.transform.forward = hit.normal;
			Destroy(particle, 1.0f);
		}
	}
	
	void RayShoot()
	{
		if(Physics.Raycast(transform.position, transform.forward, out hit , Raylength))
		{
			if(hit.collider)
			{
				// A hit on an object with the bullet's own tag gets no particle, but the counter
				// checks and destruction below still run.
				if(hit.collider.tag != gameObject.tag)
				{
					ParticleHitted(hit);
					HitTarget(hit.collider);
				}
				if (hit.collider.name == "LadyBomber")
				{
					// Each named target follows the same steps. Its stored counter goes up by one.
					// Once the count reaches the threshold while the flag is not 1, the
					// achievement unlocks if an instance exists, the flag is set and coins are
					// added. Example: the third LadyBomber hit brings the count to 3, unlocks
					// AchievementIDs[1] and adds 1250 coins; later hits only increment the
					// counter. The flag is set even without an instance, so that unlock is never
					// retried.
					PlayerPrefs.SetInt (MyEnums.Suicide_Bomber_Count, PlayerPrefs.GetInt (MyEnums.Suicide_Bomber_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_2) != 1 && PlayerPrefs.GetInt (MyEnums.Suicide_Bomber_Count) >= 3)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[1]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_2, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 1250);
					}
				}
				if (hit.collider.name == "Sniper")
				{
					PlayerPrefs.SetInt (MyEnums.Sniper_Count, PlayerPrefs.GetInt (MyEnums.Sniper_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_3) != 1 && PlayerPrefs.GetInt (MyEnums.Sniper_Count) >= 5)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[2]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_3, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 1500);
					}
				}
				if (hit.collider.name == "Tower")
				{
					PlayerPrefs.SetInt (MyEnums.Tower_Count, PlayerPrefs.GetInt (MyEnums.Tower_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_7) != 1 && PlayerPrefs.GetInt (MyEnums.Tower_Count) >= 25)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[6]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_7, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 3500);
					}
				}
				if (hit.collider.name == "MachineGunner")
				{
					PlayerPrefs.SetInt (MyEnums.Machine_Gunner_Count, PlayerPrefs.GetInt (MyEnums.Machine_Gunner_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_8) != 1 && PlayerPrefs.GetInt (MyEnums.Machine_Gunner_Count) >= 30)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[7]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_8, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 4500);
					}
				}
				if (hit.collider.name == "Buggy")
				{
					PlayerPrefs.SetInt (MyEnums.Buggy_Count, PlayerPrefs.GetInt (MyEnums.Buggy_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_9) != 1 && PlayerPrefs.GetInt (MyEnums.Buggy_Count) >= 30)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[8]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_9, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 5000);
					}
				}
				if (hit.collider.tag == "Somalian")
				{
					// Passes the literal 100 as the damage argument to the struck object and its
					// ancestors. The enemy counter rises on every such hit, whether or not the
					// target dies.
					hit.collider.SendMessageUpwards("ApplyDamage", 100, SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt (MyEnums.Total_Enemy_Count, PlayerPrefs.GetInt (MyEnums.Total_Enemy_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_5) != 1 && PlayerPrefs.GetInt (MyEnums.Total_Enemy_Count) >= 50)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[4]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_5, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 2500);
					}
				}

				if(hit.collider.tag == "jeep") {
					// With DontRequireReceiver, an object without a BlastJeep method is skipped
					// without an error.
					hit.collider.SendMessageUpwards("BlastJeep", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt (MyEnums.Jeep_Count, PlayerPrefs.GetInt (MyEnums.Jeep_Count) + 1);
					if (PlayerPrefs.GetInt (MyEnums.ACHV_4) != 1 && PlayerPrefs.GetInt (MyEnums.Jeep_Count) >= 20)
					{
						if (PlayGSHandler.Instance)
						{
							PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[3]);
						}
						PlayerPrefs.SetInt (MyEnums.ACHV_4, 1);
						PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 2000);
					}
				}
				// Any hit ends the bullet, so each bullet counts at most one kill. Destroy waits for
				// the frame's end, so the bullet is also disabled: Update casts no more after a hit
				// in Start.
				Destroy (gameObject);
				enabled = false;
			}
		}
	}
}
