/*
 * Animates a TV screen by moving the texture offset of its material to a random cell at a fixed
 * rate while a sound loops. destroyTV stops the sound and the changes and leaves a broken look.
 */
using UnityEngine;

public class TVScreen : MonoBehaviour {

	Material _material;
	
	public float changeScreenRepeatRate;
	
	[Range(0.0f,1.0f)]
	public float changeProbability = 1.0f;
	
	Vector2 newOffset;
	
	public AnimationSoundSerialized tvSound;
	
	// Use this for initialization
	void Start () {
	
		// Renderer.material gives this renderer its own material instance, so offset changes
		// affect only this TV.
		_material = renderer.material;
		
		newOffset = new Vector2(0,0);
		
		// First change after 1 second, then one every changeScreenRepeatRate seconds.
		InvokeRepeating("changeSpriteSource",1.0f,changeScreenRepeatRate);
		
		if(audio != null){
			CharacterSounds.playCustomSoundLoop(tvSound,audio);
		}
		else{
			CharacterSounds.playCustomSoundLoop(tvSound,this.gameObject);
		}
	}
	
	void changeSpriteSource(){
		
		// With changeProbability at 0.7, about three calls in ten change the screen.
		if(Random.value > changeProbability){
			return;	
		}
		
		float random = Random.value;
		
		// 5% of changes choose (0,0) and 10% choose (0.5,0.25). The rest choose x from {0, 0.5}
		// and y from {0.25, 0.5, 0.75}, because the integer Random.Range excludes its upper bound.
		if(random <= 0.05f){
			newOffset.Set(0,0);
		}
		else if(random <= 0.15f){
			newOffset.Set(0.5f,0.25f);
		}
		else{
			newOffset.Set(Random.Range(0,2)/2f,Random.Range(1,4)/4f);
		}
	
		_material.mainTextureOffset = newOffset;
	}
	
	public void destroyTV(){
		
		SoundManager.StopSFXObject(gameObject);
				
		CancelInvoke("changeSpriteSource");
	
		// 80% of the time it shows the (0.5,0) cell; otherwise it hides the renderer.
		if(Random.value < 0.8f){
			newOffset.Set(0.5f,0);
			_material.mainTextureOffset = newOffset;
		}
		else{
			renderer.enabled = false;	
		}
	}
}
