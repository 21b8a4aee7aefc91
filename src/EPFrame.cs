/*
 * Controls the replay frame UI: an inner texture showing a thumbnail, a border sprite around it, a
 * play button and a replay panel that is shown or hidden.
 */
using UnityEngine;

public class EPFrame : MonoBehaviour {

	public GameObject playButton;
	public UITexture frame;
	public UISprite FrameSprite;
	public int frameWidth=10;
	public TweenScale buttonScale;
	public GameObject replayPanel;
	
	
	/// <summary>
	/// The button's TweenScale takes precedence over the inspector value when one exists.
	/// </summary>
	void Start () {
		if(playButton!=null){
			TweenScale t=playButton.GetComponent<TweenScale>();
			if(t!=null){
				buttonScale=t;
			}
		}
	}
	public void showPlayerWithTexture(Texture2D thumbnail,bool shouldAnimate){
		frame.mainTexture=thumbnail;
		NGUITools.SetActive(replayPanel,true);
		if(buttonScale!=null){
			buttonScale.enabled=shouldAnimate;
		}
	}
	public void setFrameTexture(Texture2D textureToSet){
		frame.mainTexture=textureToSet;
	}
	
	/// <summary>
	/// Moves the frame onto a placeholder texture and fits it to that size. The border takes the
	/// full size, and the inner texture is inset by frameWidth on each side. For a 200x100
	/// placeholder with frameWidth 10, the inner texture becomes 180x80.
	/// </summary>
	public void changePosition(UITexture tf){
		Transform ownTransform=frame.transform;
		
		if(tf!=null){
			ownTransform.position=tf.transform.position;
			ownTransform.rotation=tf.transform.rotation;
			Transform newTransform=tf.transform;
			Transform playerTransform=frame.transform;
			Transform frameTransform=FrameSprite.transform;
			frameTransform.position=newTransform.position;
			frameTransform.rotation=newTransform.rotation;

			FrameSprite.width=tf.width;
			FrameSprite.height=tf.height;
			frame.width=tf.width-2*frameWidth;
			frame.height=tf.height-2*frameWidth;
			playerTransform.localPosition=Vector3.zero;
			playerTransform.localRotation=Quaternion.identity;
		}
		// Runs even when tf is null, sizing the button's hit area to 90% of the current inner
		// texture; 180x80 gives 162x72.
		BoxCollider b=playButton.collider as BoxCollider;
		b.size=new Vector3(frame.width*0.9f,frame.height*0.9f,0.0f);
	}
	
	/// <summary>
	/// Hides the panel and puts newTexture back in the frame, so the next show does not briefly
	/// display an old thumbnail.
	/// </summary>
	public void hidePlayer(Texture2D newTexture){
		frame.mainTexture=newTexture;
		if(buttonScale!=null){
			buttonScale.enabled=false;
		}
		NGUITools.SetActive(replayPanel,false);
	}
	public void hidePlayer(){
		if(buttonScale!=null){
			buttonScale.enabled=false;
		}
		NGUITools.SetActive(replayPanel,false);
	}
	
}
