/*
 * At Awake, applies this scene's recording settings to Everyplay (maximum length in minutes and
 * whether single-core devices are excluded) and then creates and starts the EveryplayController
 * singleton.
 */
using UnityEngine;

public class EveryplayInitializer : MonoBehaviour {
	
    public bool shouldInitialize=true;
    public bool enableSingleCore=true;
    public bool isEnabledByDefault=true;
	public int maxVideoLength=5;
	void Awake () {
		if(shouldInitialize){
			initializeEveryplayController();
		}
	}
	
	public void initializeEveryplayController() {
		Everyplay.SetMaxRecordingMinutesLength(maxVideoLength);
		Everyplay.SetDisableSingleCoreDevices(!enableSingleCore);
		// Initialize the singleton.
		EveryplayController.Instance.StartState();
	}

}
