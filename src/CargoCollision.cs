/*
 * Breaks this cargo when it touches any object on a layer in instantPointsMask. On such a hit it
 * makes the rigidbody dynamic, fractures the object with a crash sound, reports the hit to the
 * Combo on the same object if there is one, and then asks walkAwayActivate to begin the delayed
 * walk-away change. Components are fetched in Awake, so they must already be on the object before
 * it wakes.
 */
using UnityEngine;

public class CargoCollision : MonoBehaviour {
	
    public enum CrashSounds
    {
        None,
        GlassCrash,
        CeramicCrash,
        MetalCrash,
        ElectronicCrash,
        BookCrash
    }
    public LayerMask instantPointsMask;
    private customFracture fracture;
    private Rigidbody _rigidbody;
    private Transform _transform;
    private Combo _combo;

    public CrashSounds crashSound;
    public bool useDefaulSoundOnCrashIfNone;

    /// <summary>
    /// Shared cap ID, so every cargo's crash sound counts against the same concurrent-sound limit.
    /// </summary>
    public static string soundCappedID= "RigidbodySounds";
	public CustomCargoStateChange walkAwayActivate;

    void Awake() {
        _transform = gameObject.GetComponent<Transform>();
        _rigidbody = gameObject.GetComponent<Rigidbody>();
        _combo = gameObject.GetComponent<Combo>();
        fracture = gameObject.GetComponent<customFracture>();
				Debug.Log("dbg--CargoCollision--Awake=="+this.name);
    }

    void OnCollisionEnter(Collision col)
    {
        int layer = col.gameObject.layer;

        // << binds tighter than &, so this checks the bit for the hit layer; for example layer 8
        // tests bit value 256 in the mask.
        if((1 << layer & instantPointsMask.value) != 0)
        {
            //If the cargo has a rigidbody, but anchored/kinematic, it won't crash
            _rigidbody.isKinematic = false;
            crashObject(1);

            if (_combo != null)
            {
                _combo.objectHit(0,name);
				Debug.Log("dbg--CargoCollision--OnCollisionEnter:"+this.name);
            }
			
            // Not null-checked, so walkAwayActivate must be assigned for every cargo that can hit
            // a mask layer.
            walkAwayActivate.changeToWalkAway();
        }
    }

    /// <summary>
    /// A sound plays only when a customFracture component exists; cargo without one neither breaks
    /// nor makes noise here.
    /// </summary>
    public void crashObject(float vol) {
        if (fracture != null)
        {
            fracture.fractureObject();
            playCrashSound(1); //volume is already modulated inside the function
            
        }
    }

    public void playCrashSound(float vol) {
        if (crashSound != CrashSounds.None) {
            // The enum name is the sound group name, so CrashSounds.GlassCrash loads the group
            // "GlassCrash"; the final volume is the global SFX volume scaled by vol.
            SoundManager.PlayCappedSFX(
                SoundManager.LoadFromGroup(crashSound.ToString()), 
                soundCappedID, 
                SoundManager.GetVolumeSFX() * vol, 
                SoundManager.GetPitchSFX(), 
                _transform.position);
        }
    }
}
