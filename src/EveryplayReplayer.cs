/*
 * Scene-side replay UI that links EveryplayController to an EPFrame. On Awake it clears the
 * placeholder textures and hides the frame. showReplayerInPosition moves the frame onto a
 * placeholder and shows the cached thumbnail or the default texture. The delayed stop and show
 * coroutines wait on realtimeSinceStartup, unlike WaitForSeconds, so they still finish while
 * Time.timeScale is 0. They are started and stopped by name so that hideReplayer can cancel them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EveryplayReplayer : MonoBehaviour {
	public bool isWillingToShowFrame=false;
	public EPFrame frame;
	public bool animatePlayButton=true;
	public bool isWaitingForStop=false;
	
	public float timeForStopRecordingCoroutine=0.15f;
	public float timeForShowingFrameCoroutine=0.3f;
	
	public List<UITexture> positioningTextures;
	private int defaultFrame=0;
	public Texture2D defaultTexture;
	// Use this for initialization
	void Awake () {
		EveryplayController.Instance.checkUserEnabled();
		// Placeholders and their parent textures only mark positions, so their images are cleared
		// to leave only the frame visible.
		if((positioningTextures!=null)){
			for(int i=0;i<positioningTextures.Count;i++){
				positioningTextures[i].mainTexture=null;
				GameObject parentGameObject=positioningTextures[i].transform.parent.gameObject;
				if(parentGameObject!=null){
					UITexture newTexture=parentGameObject.GetComponent<UITexture>();
					if(newTexture!=null){
						newTexture.mainTexture=null;
					}
				}
			}
		}
		if(frame!=null){
			frame.hidePlayer(defaultTexture);
		}
	}
	
	
	public bool showReplayerInPosition(int index,bool showWhenReady){
		// An index past the list keeps the frame where it is but still shows it.
		if(positioningTextures!=null && positioningTextures.Count>0 && index<positioningTextures.Count){
			frame.changePosition(positioningTextures[index]);
		}
		// Returns true when a thumbnail exists or is still loading. In that case the frame shows
		// the cached texture if there is one, or defaultTexture until the loaded one replaces it.
		if(EveryplayController.Instance.isRecordingAndReturnThumbnail()){
			if(EveryplayController.Instance.getThumbnail()!=null){
				frame.showPlayerWithTexture(EveryplayController.Instance.getThumbnail(),animatePlayButton);
			}else{
				frame.showPlayerWithTexture(defaultTexture,animatePlayButton);
			}
			return true;
		} else {
			if (showWhenReady) {
				isWillingToShowFrame = true;
				if (EveryplayController.isTestMode) {
					frame.showPlayerWithTexture(EveryplayController.Instance.getThumbnail (), animatePlayButton);
				}
				return false;
			}{
				return false;
			}
		}
	}
	
	IEnumerator stopRecordingCoroutine(){
		float timeStart=Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup<timeStart+timeForStopRecordingCoroutine){
			yield return null;
		}
		EveryplayController.Instance.stopRecording();
	}
	
	public void setDefaultFrame(int index){
		//to make stop game video capture scene with victory
		defaultFrame=index;
	}
	
	IEnumerator showFrameCoroutine(){
		float timeStart=Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup<timeStart+timeForShowingFrameCoroutine){
			yield return null;
		}
		showReplayerInPosition(defaultFrame,true);
	}
	public void stopStopCoroutine(){
		StopCoroutine("stopRecordingCoroutine");
	}
	public void startStopCoroutine(){
		StartCoroutine("stopRecordingCoroutine");
	}
	
	public void stopShowFrameCoroutine(){
		StopCoroutine("showFrameCoroutine");
	}
	public void startShowFrameCoroutine(){
		StartCoroutine("showFrameCoroutine");
	}
	
	/// <summary>
	/// Cancels both pending coroutines before hiding, so a delayed show cannot reopen the frame
	/// after it was hidden.
	/// </summary>
	public void hideReplayer(){
		StaticHelpers.Log("EveryplayReplayer.hideReplayer");
		stopShowFrameCoroutine();
		stopStopCoroutine();
		isWillingToShowFrame=false;
		isWaitingForStop=false;
		frame.hidePlayer(defaultTexture);
	}
	public void replay(){
		EveryplayController.Instance.tryToPlayLastRecording();
	}
	
	public bool showMainReplayer(){
		return showReplayerInPosition(0,true);
	}
}
