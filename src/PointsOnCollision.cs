/*
 * Replaces position polling with crash-on-impact. A collision with a layer in instantPointsMask
 * crashes the object at once, while a layer in conditionalPointsMask also needs a squared relative
 * speed above minVeloSqr. Crashing sends the points, fractures the object if it has a
 * customFracture, and plays the crash sound. Other impacts only play the rate-limited collision
 * sound.
 */
using UnityEngine;

public class PointsOnCollision : Points {
	public enum CrashSounds { None, GlassCrash, CeramicCrash, MetalCrash, ElectronicCrash, BookCrash };
	public LayerMask instantPointsMask;
	public LayerMask conditionalPointsMask;
	public float minVelocityToConditionalPoints = 3.0f;
	private float minVeloSqr;
	private customFracture fracture;
	public bool useDefaulSoundOnCrashIfNone;
	
	public CrashSounds crashSound = CrashSounds.None;

	public void Awake() {
		// Runs the parent setup first, so the start position, the transform cache and the Combo
		// lookup exist.
		base.Awake();
		fracture = gameObject.GetComponent<customFracture>();
		
		minVeloSqr = minVelocityToConditionalPoints * minVelocityToConditionalPoints;
	}
	
	void OnCollisionEnter( Collision col ) {
		if(GameState.Instance.initializedScene) {
			float velo = col.relativeVelocity.sqrMagnitude;
			float vol = velo/maxVolumeSpeed;
			
			if(vol>1.0f)
				vol = 1.0f;
			
			int colLayer;
			if(!addedPoints) {
				colLayer = col.gameObject.layer;
				// Tests the layer's bit in the mask; layer 8 checks the bit value 256.
				if(((1<<colLayer) & instantPointsMask.value) != 0) {
					crashObject(vol);
				} else if(((1<<colLayer) & conditionalPointsMask.value) != 0) {
					if(velo>minVeloSqr) { //magenet speed^2
						crashObject(vol);
					}
				} else {
					tryToPlaySound(vol);
				}
			} else {
				tryToPlaySound(vol);
			}
		}
	}
	
	public void crashObject() {
		crashObject(1.0f);
	}
	
	public void crashObject(float vol) {
		sendPointsInfo();
		
		if(fracture != null) {
			fracture.fractureObject();
			// Fractured objects always play their crash sound at full volume.
			playCrashSound(1.0f);
		} else {
			playCrashSound(vol);
		}
	}
	
	public void playCrashSound(float vol) {
		if(crashSound != CrashSounds.None) {
			SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(crashSound.ToString()), soundCappedID, SoundManager.GetVolumeSFX() * vol, SoundManager.GetPitchSFX(), _transform.position);
		} else if(useDefaulSoundOnCrashIfNone) {
			playSound(vol);	
		}
	}
	
	/// <summary>
	/// Empty handler, so leaving a contact triggers nothing for this class.
	/// </summary>
	void OnCollisionExit( Collision col ) {
	}
	
}
