/*
 * Runs the boost meter: Update fills chargedAmount over time until it reaches 1, enables the GUI
 * button and stops charging; combos add extra. startBoost begins a release that drains the meter
 * linearly over BOOST_DURATION with particles and sound, and endBoost resets the meter and
 * restarts charging. The GUI bar is refreshed every frame with the current amount. setPlayerObject
 * must run before boosting, since it provides the stats, particle controller and audio source.
 */
using UnityEngine;
using System.Collections;

public class BoostController : MonoBehaviour
{
	public GameGUIController	guiController;
	ParticleController			particleController;
	BoostStats					boostStats;
	AudioSource					_audioSource;
	
	/// <summary>
	/// Kept in 0..1 by charge(); a combo can push it past 1 until the next charge() call clamps it.
	/// </summary>
	float 				chargedAmount;
	/// <summary>
	/// Added per second, so 0.01 fills an empty meter in 100 seconds.
	/// </summary>
	public float 		chargeTimeStep			=0.01f;
	public float 		chargeComboStep			=0.1f;
	bool				chargingDisabled;
	
	bool 				releasing;//ESTE ES PARA COMPROBAR EL TIEMPO DE BOOST NORMAL
	
	float 				releaseTimeElapsed;
	
	public 	bool 		useBoostSoundFadeOut=true;
	
	
	static BoostController 				instance;
	
	/// <summary>
	/// Finds a GameObject named BoostController, adding the component if missing, or creates one,
	/// and caches the result.
	/// </summary>
	public static BoostController Instance
	{
		get
		{
			if (!instance)
			{
				GameObject obj = GameObject.Find ("BoostController");
				if (obj)
				{
					BoostController temp = obj.GetComponent<BoostController> ();
					if (temp != null)
						instance = temp;
					else
						instance = obj.AddComponent<BoostController> ();
				}
				else
				{
					obj = new GameObject("BoostController");
					instance = obj.AddComponent<BoostController> ();
				}
			}
			return instance;
		}
	}//END OF INSTANCE
	
	void Update()
	{
		if(!chargingDisabled)
			charge ();

		if(releasing)
			release();
		
		//UPDATE BARS
		guiController.updateProgressBar(chargedAmount);
	}//END OF UPDATE
	
	
	public void startBoost()
	{
		playBoostSound();
		particleController.playParticleEffect();
		guiController.disableBoostButton();
		releaseTimeElapsed=0;
		releasing=true;
	}//END OF START BOOST
	
	public void endBoost()
	{
		stopBoostSound();
		particleController.stopParticleEffect();
		chargedAmount=0;
		guiController.disableBoostButton();
		releasing=false;
		chargingDisabled=false;
	}//END OF END BOOST
	
	public void chargeWithComboCompleted()
	{
		if(chargingDisabled)
			return;
		chargedAmount+=chargeComboStep;
	}//END OF CHARGE WITH COMBO COMPLETED
	
	public void setCharge(float value)
	{
		chargedAmount=value;
		
		if(value>1)
			chargedAmount=1;
		else if(value<0)
			chargedAmount=0;
	}//END OF SET CHARGE
	
	public void playBoostSound()
	{
		if(_audioSource	!=null)
		{
			// Volume is reset because a previous fade-out may have left it at 0.
			_audioSource.volume=1;
			CharacterSounds.playCustomSound(boostStats.stats.soundOnBoost,_audioSource);
		}
		else
		{
			CharacterSounds.playCustomSound(boostStats.stats.soundOnBoost,boostStats.gameObject);
		}
	}//END OF PLAY BOOST SOUND
	public void stopBoostSound()
	{
		if(_audioSource==null)
			return;
		
		if(useBoostSoundFadeOut)
		{
			StartCoroutine("soundFadeOut");
		}
		else
		{
			_audioSource.volume=0;
		}
	}//END OF STOP BOOST SOUND
	
	IEnumerator soundFadeOut()
	{
		// Each frame moves volume 20% toward 0 (1, 0.8, 0.64, ...) until it drops below 0.01, so
		// the fade speed depends on frame rate.
		while(_audioSource.volume>0.01f)
		{
			_audioSource.volume=Mathf.Lerp(_audioSource.volume,0,0.2f);
			
			yield return null;
		}
		_audioSource.volume=0;
		
		yield return null;
	}//END OF SOUND FADE OUT
		
	public bool isBoostAvailable()
	{
		return chargedAmount>=1;
	}//END OF BOOST AVAILABLE
	
	public void setPlayerObject(GameObject playerObject)
	{
		boostStats			=playerObject.GetComponent<CharacterStats>().boostStats;
		
		GameObject boost = Instantiate(boostStats.stats.boostParticlesPrefab, boostStats.transform.position, Quaternion.identity) as GameObject;
		boost.transform.parent=boostStats.transform;
		boost.transform.localRotation=Quaternion.identity;
		
		particleController		=boost.GetComponent<ParticleController>();
		_audioSource			=boostStats.GetComponent<AudioSource>();
		if(_audioSource==null)
			_audioSource		=boostStats.gameObject.AddComponent<AudioSource>();
	}//END OF SET PLAYER OBJECT

	private void charge()
	{
		chargedAmount += chargeTimeStep * Time.deltaTime;
		
		if(chargedAmount >= 1)
		{
			chargedAmount = 1;
			// Charging stays off at 1 until endBoost turns it back on.
			chargingDisabled=true;
			guiController.enableBoostButton();
		}	
	}
	
	private void release()
	{
		releaseTimeElapsed+=Time.deltaTime;

		if(releaseTimeElapsed<=boostStats.stats.BOOST_DURATION)
		{
			// The meter drains linearly: with duration 10 and 2.5 s elapsed it shows 0.75.
			chargedAmount=1-(releaseTimeElapsed)/boostStats.stats.BOOST_DURATION;
			
			// Restarts the boost sound if it stopped before the boost ended.
			if(!_audioSource.isPlaying)
			{
				playBoostSound();
			}
		}
		else
		{
			endBoost();
		}
	
	}
	
}//END OF CLASS
