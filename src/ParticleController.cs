/*
 * Starts and stops an effect, either through the object's ParticleSystem or by switching emit on a
 * list of legacy ParticleEmitters.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {
	
	private ParticleSystem _particleSystem;
	
	public ParticleEmitter[] emitters;

	void Start () {

		// The ParticleSystem is picked up only when emitters is null or empty, so any listed
		// emitter takes priority over it.
		if(emitters != null){
			if(emitters.Length == 0){
				_particleSystem = particleSystem;
			}
		}
		else{
			_particleSystem = particleSystem;
		}
	}
	
	public void playParticleEffect(){
		if(_particleSystem != null){
			_particleSystem.Play();
		}
		else{
			// This path runs when no ParticleSystem was picked up in Start.
			for(int e = 0 ; e < emitters.Length ; e++){
				emitters[e].emit = true;
			}
		}
	}
	
	public void stopParticleEffect(){
		if(_particleSystem != null){
			_particleSystem.Stop();
		}
		else{
			for(int e = 0 ; e < emitters.Length ; e++){
				emitters[e].emit = false;
			}
		}
	}
}
