/*
 * A persistent singleton that wraps Everyplay video recording and its thumbnails. Recording starts
 * only when the saved user preference is on and Everyplay has sent its ready event with device
 * support. isRecording and isRecordingFinished change only in the RecordingStarted and
 * RecordingStopped event handlers. Stop requests therefore finish asynchronously, and deferred
 * actions such as playing after a stop or restarting after a stop wait for that event. Thumbnails
 * are taken at random intervals, arrive as file paths, and are loaded into textures. The loaded
 * texture is pushed to the assigned replayer's frame. StartState must run first so that these
 * event handlers are subscribed.
 */
using UnityEngine;
using System.Collections;

public class EveryplayController : MonoBehaviour {

	private static EveryplayController instance;
    public bool listenersAdded;
    public bool recordingEnabledByDevice;
    public bool recordingEnabledEventReceived;
    public bool recordigEnabledByUser;
    private bool isRecording;
    private bool isPaused;
    private bool isRecordingFinished;
	
	public bool showThumbnailInstantlyAfterLoad=true;
    private Texture2D previousThumbnail;
    private bool isThumbnailEnabled;
    private bool shouldPlayAfterStop;
    private string thumbnailPath;
    private float lastThumbnailTime;
    private float maxThumbnailTime;
    private float thumbnailMin;
    private float thumbnailMax;
    private bool isThumbnailCoroutineActive;
    private bool shouldTakeThumbnais;
	
	public static bool isTestMode;
	
	public static bool shouldDisplayState;
    private bool restartRecordingAfterStop;

	public bool thumbnailReady;
	
	public EveryplayReplayer replayer;
	
	
    /// <summary>
    /// Created lazily on first access and kept across scene loads; listenersAdded is reset so that
    /// StartState subscribes the events on the new instance.
    /// </summary>
    public static EveryplayController Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("EveryplayController");
                instance = go.AddComponent<EveryplayController>();
                DontDestroyOnLoad(go);
                instance.listenersAdded = false;
            }

            // Return the instance.
            return instance;
        }
    }
	
	/// <summary>
	/// The listenersAdded guard makes repeated calls safe from double event subscription. It also
	/// sets the defaults: thumbnails every 15–60 s.
	/// </summary>
	public void StartState(){
		if(!listenersAdded){
            recordingEnabledByDevice = false;
            recordigEnabledByUser = false;
            recordingEnabledEventReceived = false;
			thumbnailMin=15;
			thumbnailMax=60;
			maxThumbnailTime=120;
            Everyplay.ReadyForRecording += OnReadyForRecording;
            Everyplay.RecordingStarted += RecordingStarted;
            Everyplay.RecordingStopped += RecordingStopped;
            Everyplay.ThumbnailReadyAtFilePath += ThumbnailReadyAtFilePath;
            checkUserEnabled();
            listenersAdded = true;
        }
        if (shouldDisplayState)
        {
            InvokeRepeating("displayCurrentState", 1.0f, 1.5f);
        }
	}

    public void setReplayer(EveryplayReplayer newReplayer) {
        replayer = newReplayer;
    }

    public void checkUserEnabled() {
        if (PrefsKeysMain.getReplaysOn()) {
            recordigEnabledByUser = true;
        } else {
      		// Turning replays off also drops the cached thumbnail, so no stale image is shown
      		// later.
      		previousThumbnail=null;
			thumbnailReady=false;
            recordigEnabledByUser = false;
        }
    }
    public bool checkDeviceEnabled() {
        // Stays false until Everyplay's ready event has arrived, whatever the device supports.
        if (recordingEnabledEventReceived) {
            if (recordingEnabledByDevice && Everyplay.IsRecordingSupported()) {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }
    public void setUserEnabled(bool enabled) {
        recordigEnabledByUser = enabled;
        if (enabled) {
            PrefsKeysMain.setReplaysOn(true);
        }else{
            PrefsKeysMain.setReplaysOn(false);
        }
    }
    //device enabled
    public void OnReadyForRecording(bool enabled) {
        recordingEnabledEventReceived = true;
        if (enabled && Everyplay.IsRecordingSupported()) {
            recordingEnabledByDevice = true;
        }
    }
    private bool checkEnabled() {
        checkUserEnabled();
        // Re-reads the saved preference on every check, so a settings change applies to the next
        // recording without extra calls.
        if (recordigEnabledByUser && checkDeviceEnabled()) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Returns true also when already recording. Starting clears the cached thumbnail and stops
    /// thumbnails from showing instantly, so an old recording's image is not pushed to the frame.
    /// </summary>
    public bool tryToStartRecording() {
        if (checkEnabled()) {
            if(!isRecording){
				shouldTakeThumbnais=false;
                Everyplay.StartRecording();
				previousThumbnail=null;
				thumbnailReady=false;
				showThumbnailInstantlyAfterLoad=false;
            }
            return true;
        } else {
            return false;
        }
    }
	public bool tryToStartRecordingWithRandomThumbnail(){
		return tryToStartRecordingWithRandomThumbnail(thumbnailMin,thumbnailMax,300);
	}
    /// <summary>
    /// maxThumbnailTime is an absolute time; called at Time.time 10 with maxLength 300, thumbnails
    /// are taken until time 310.
    /// </summary>
    public bool tryToStartRecordingWithRandomThumbnail(float min,float max,float maxLength) {
		maxThumbnailTime=Time.time+maxLength;
		
		thumbnailMin=min;
		thumbnailMax=max;
        if (tryToStartRecording()) {
            isThumbnailCoroutineActive = true;
            StartCoroutine("takeThumbnailRandom");
			shouldTakeThumbnais=true;
            return true;
        } else {
            return false;
        }
    }
	
	/// <summary>
	/// Takes one thumbnail immediately and then waits a random time in [min, max]; with 15–60 and
	/// Random.value 0.5, the wait is 15 + 0.5*45 = 37.5 s.
	/// </summary>
	public IEnumerator takeThumbnailRandom(){
		while(Time.time<maxThumbnailTime){
			takeThumbnail();
			yield return new WaitForSeconds (thumbnailMin+Random.value*(thumbnailMax-thumbnailMin));
		}
	}

    /// <summary>
    /// The coroutine is stopped by name because it was started by name; isRecording stays true
    /// until the RecordingStopped event arrives.
    /// </summary>
    public void stopRecording() {
        if (isRecording) {
            if (isThumbnailCoroutineActive) {
                StopCoroutine("takeThumbnailRandom");
            }
            isThumbnailCoroutineActive = false;
            Everyplay.StopRecording();
        }
    }

    public void restartRecording() {
        if (isRecording) {
            // The new recording is started from RecordingStopped, because Everyplay must finish
            // stopping before it can record again.
            restartRecordingAfterStop = true;
            stopRecording();
        } else {
            tryToStartRecordingWithRandomThumbnail();
        }
    }
    public void pauseRecording() {
        if (isRecording) {
            if (isThumbnailCoroutineActive) {
                StopCoroutine("takeThumbnailRandom");
            }
            isThumbnailCoroutineActive = false;
            Everyplay.PauseRecording();
        }
    }
    /// <summary>
    /// When nothing is recording, a new recording starts in the same thumbnail mode as before.
    /// </summary>
    public void resumeRecording() {
		StaticHelpers.Log("EveryplayController.resumeRecording");
        if (isRecording) {
			if(shouldTakeThumbnais){
	            isThumbnailCoroutineActive = true;
	            StartCoroutine("takeThumbnailRandom");
			}
            Everyplay.ResumeRecording();
        } else {
			if(shouldTakeThumbnais){
				tryToStartRecordingWithRandomThumbnail();
			}else{
				tryToStartRecording();
			}
        }
    }
    private void RecordingStarted() {
        isRecording = true;
        isPaused = false;
        isRecordingFinished = false;
        shouldPlayAfterStop = false;
    }
    /// <summary>
    /// A pending playback request takes precedence; a restart happens only when no playback was
    /// requested.
    /// </summary>
    private void RecordingStopped() {
        isRecording = false;
        isRecordingFinished = true;
        if (shouldPlayAfterStop) {
            Everyplay.PlayLastRecording();
        } else {
            if (restartRecordingAfterStop) {
                restartRecordingAfterStop = false;
				if(shouldTakeThumbnais){
		            tryToStartRecordingWithRandomThumbnail();
				}else{
					tryToStartRecording();
				}
            }
        }
    }
    /// <summary>
    /// Tries, in order: test mode, the cached texture, a ready thumbnail file, and an active or
    /// finished recording that can still give a new thumbnail. It returns true when a thumbnail
    /// exists or is on its way; in the last two cases it arrives asynchronously and is then pushed
    /// to the frame.
    /// </summary>
    public bool isRecordingAndReturnThumbnail() {
		if(isTestMode){
			return true;
		}
		if(previousThumbnail!=null){
			replayer.frame.setFrameTexture(previousThumbnail);
			return true;
		}
		if(thumbnailReady){
			showThumbnailInstantlyAfterLoad=true;
			Everyplay.LoadThumbnailFromFilePath(thumbnailPath,ThumbnailSuccess,ThumbnailError);
			return true;
		}
		if(isRecording || isRecordingFinished){
			showThumbnailInstantlyAfterLoad=true;
			takeThumbnail();
			return true;
		}
        return false;
    }
	
    /// <summary>
    /// Loads the file only when instant display was requested; otherwise the path is kept for a
    /// later load.
    /// </summary>
    private void ThumbnailReadyAtFilePath(string path) {
		StaticHelpers.Log("EveryplayController. thumbnail ready at file path : "+path);

		thumbnailPath=path;
		thumbnailReady=true;
		if(showThumbnailInstantlyAfterLoad){
			Everyplay.LoadThumbnailFromFilePath(thumbnailPath,ThumbnailSuccess,ThumbnailError);
        }
    }
    /// <summary>
    /// Null textures are ignored; a valid one is cached and shown if requested, which requires
    /// replayer to be set.
    /// </summary>
    private void ThumbnailSuccess(Texture2D texture) {
        if (texture!=null) {
            previousThumbnail = texture;
			if(showThumbnailInstantlyAfterLoad){
				replayer.frame.setFrameTexture(previousThumbnail);
			}
			showThumbnailInstantlyAfterLoad=true;
        }
    }
    private void ThumbnailError(string error) {
    }
    /// <summary>
    /// While recording, it stops first and lets RecordingStopped start the playback.
    /// </summary>
    public void tryToPlayLastRecording() {
        if (isRecordingFinished) {
            Everyplay.PlayLastRecording();
        } else if (isRecording) {
            shouldPlayAfterStop = true;
            Everyplay.StopRecording();
        }
    }

    public bool getRecordingFinished() {
        return isRecordingFinished;
    }
    public bool getRecording() {
        return isRecording;
    }

    public bool getRecordingWithThumbnail() {
		if(isTestMode){
			return true;
		}
	if (previousThumbnail == null) {
			return false;
		}
        if (isRecording || isRecordingFinished) {
            return true;
        } else {
            return false;
        }
    }
    public Texture2D getThumbnail() {
        return previousThumbnail;
    }
    public void takeThumbnail() {
        // Skipped while Everyplay is paused, so the random thumbnail loop produces nothing during
        // pauses.
        if (!Everyplay.IsPaused()) {
            Everyplay.TakeThumbnail();
        }
    }

    public void reloadThumbnail() {
        Everyplay.LoadThumbnailFromFilePath(thumbnailPath,ThumbnailSuccess,ThumbnailError);
    }

    public void displayCurrentState() {
      
    }

    public void removeRecording() {
        shouldPlayAfterStop = false;
		shouldTakeThumbnais=false;
        // Cancels the repeating displayCurrentState invoke started in StartState.
        CancelInvoke();
        if (isRecording) {
            stopRecording();
        }
        isRecordingFinished = false;
    }
}
