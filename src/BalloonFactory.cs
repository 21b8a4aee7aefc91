/*
 * Spawns up to SPAWN_CAP balloon prefabs as children of this object, each shrunk to scene scale,
 * and runs a timed sequence for each on coroutines. When a balloon spawns, the optional sound
 * plays and the trigger collider is switched off. After 1.25 s the pump clip is attached to the
 * balloon and played. At clip length plus 1.25 s a small random push is applied to its rigidbody
 * and the collider is switched back on. Spawning happens only through spawnBalloon.
 */
using UnityEngine;
using System.Collections;

public class BalloonFactory : MonoBehaviour
{	
	/// <summary>
	/// spawnedQuota is private and only ever incremented, so this is a lifetime limit per
	/// component, not a limit on live balloons.
	/// </summary>
	const int SPAWN_CAP = 10;
	const float FORCE_MULTIPLIER = 0.5f;
	
	public Object BalloonPrefab;
	public Transform spawnPosition;
	public AnimationClip pumpAnimation;
	
	private int spawnedQuota = 0;
	private Transform _transform;
	
	private AudioSource audioSource;
	public AnimationSoundSerialized sound;
	public Collider triggerCollider;
	public bool playSound=true;
		
	void Start ()
	{
		_transform = transform;
		
		// Legacy Component.audio shortcut; it can be null, which playBalloonSound handles by
		// playing the sound at this object's position instead.
		audioSource = audio;
	}
	
	//called from NewBalloonAnimation script
	public void spawnBalloon()
	{
		if(spawnedQuota < SPAWN_CAP)
		{
			spawnedQuota++;
			GameObject balloonObject = Instantiate(BalloonPrefab, spawnPosition.position, Quaternion.identity) as GameObject;
			//parent it to itself so that it can be easily mnanged/destroyed
			balloonObject.transform.parent = _transform;
			//setting the balloon scale since it was too big for our scene
			balloonObject.transform.localScale = Vector3.one * 0.003f;
			if(playSound){
				playBalloonSound();
			}
			if(triggerCollider!=null){
				triggerCollider.enabled=false;
			}
			// All three delays are measured from the same spawn moment; with a 2 s pump clip the
			// pump starts at 1.25 s, and the push and collider re-enable both happen at 3.25 s.
			StartCoroutine(reenableCollider(pumpAnimation.length+1.25f));
			StartCoroutine(playPumpAnimation(balloonObject,1.25f));
			StartCoroutine(addBalloonForce(balloonObject,pumpAnimation.length+1.25f));
		}
	}
	
	private void playBalloonSound() {
		if(sound==null){
			return;
		}
		if(audioSource!=null){
			CharacterSounds.playCustomSound(sound,audioSource);
		}else{
			CharacterSounds.playCustomSound(sound,_transform.position);
		}
	}
    //enable activation of shakecombo upon cargo drop
    
	public IEnumerator reenableCollider(float delay){
		yield return new WaitForSeconds(delay);
		if(triggerCollider!=null){
			triggerCollider.enabled=true;
		}
	}
	
	public IEnumerator playPumpAnimation(GameObject balloon,float delay){
		yield return new WaitForSeconds(delay);
		// The balloon may have been destroyed during the wait, so each delayed step checks for
		// null first.
		if(balloon!=null){
			// The clip is added at runtime under the name "pump", so the prefab needs no Animation
			// component of its own.
			Animation balloonAnimation = balloon.AddComponent<Animation>();
			balloonAnimation.AddClip(pumpAnimation,"pump");
			balloonAnimation.clip=balloonAnimation.GetClip("pump");
			balloonAnimation.Play("pump");
		}
	}
	
	IEnumerator addBalloonForce(GameObject balloonObject,float delay){
		yield return new WaitForSeconds(delay);
		if(balloonObject!=null)
		{
			Rigidbody subRigidbody = balloonObject.GetComponentInChildren<Rigidbody>();
			//if ridibody found
			if(subRigidbody != null)
			{
				// Each axis is centred on zero: x and z come out in [-0.25, 0.25] and y in [-0.05,
				// 0.05]; for example a roll of 0.8 on x gives (0.8-0.5)*0.5 = 0.15.
				subRigidbody.AddForce( (Random.Range(0f,1f)-0.5f)*FORCE_MULTIPLIER , (Random.Range(0f,0.2f)-0.1f)*FORCE_MULTIPLIER , (Random.Range(0f,1f)-0.5f)*FORCE_MULTIPLIER );
			}
		}
	}
}
