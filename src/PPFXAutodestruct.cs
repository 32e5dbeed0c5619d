/*
 * Destroys a particle effect's object once a non-looping system has finished emitting and its last
 * particles could have expired.
 */
using UnityEngine;

public class PPFXAutodestruct : MonoBehaviour {

	ParticleSystem ps;
	void Start () { 
		
		ps = GetComponent<ParticleSystem>();
		
		if (ps && !ps.loop){
			
			Destroy(gameObject, ps.duration + ps.startLifetime);
		}
	}
	
	public void DestroyPSystem(GameObject _ps){
		
		ParticleSystem pt = _ps.GetComponent<ParticleSystem>();
		
		Destroy(_ps, pt.duration + pt.startLifetime);
	}
	
}
