/*
 * Toggles a camera zoom. Zooming in enables the attached Animation and replays it from the start.
 * Zooming out disables it and restores the position and rotation captured at Start.
 */
using UnityEngine;

public class CharacterCustomizationZoom : MonoBehaviour {

  private Camera _camera;
  private Animation _animation;
  private Vector3 startPosition;
  private Quaternion startRotation;
  private bool zoomIn;
  private float rectX;
  private float rectY;
  private float rectW;
  private float rectH;

	// Use this for initialization
	void Start () 
	{
	  _camera = camera;
    _animation = animation;
	  startPosition = transform.position;
	  startRotation = transform.rotation;
	}
	
	
  public void zoom (bool zoomIn) 
    {
      // Skipping calls that repeat the current state keeps a second zoom(true) from rewinding an
      // animation that is already playing.
      if(zoomIn == this.zoomIn) return;
      
      this.zoomIn = zoomIn;
      _animation.enabled = zoomIn;
      
      if(zoomIn) {
        animation.Rewind();
        animation.Play();
      }
      else {
        transform.position = startPosition;
        transform.rotation = startRotation;
      }
    }
}
