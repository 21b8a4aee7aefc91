using UnityEngine;

public class CameraController : MonoBehaviour
{
	
	public bool camera1pActive;
	public bool camera3pActive=true;
	public bool cameraCinematicActive=false;
	
	
	public	MoveCamera3rdPerson		camera3Person;
	public	MoveCamera1stPerson		camera1Person;
	public	MoveCameraCinematic		cameraCinematic;
	
	/// <summary>
	/// A camera flag stays false when its reference is unassigned, so later calls skip that camera.
	/// </summary>
	void Start ()
	{
		if(camera3Person==null)
			camera3pActive=false;
		
		if(camera1Person==null)
			camera1pActive=false;
		
		if(cameraCinematic==null)
			cameraCinematicActive=false;
	}//END OF START
	
	public void rotate(Vector2 moveValue)
	{
		if(camera3pActive)
		{
			camera3Person.rotate(moveValue);
		}
	}//END OF ROTATE
	
	public void endRotation(Vector2 moveValue)
	{
		if(camera3pActive)
		{
			camera3Person.endRotation(moveValue);
			camera3Person.clearDeltaPositions();
		}
	}//END OF ENDROTATION
	
	public void setLookHeight(float height)
	{
		if(camera3Person!=null)
		{
			Vector3 tempScale=camera3Person.lookAtPoint.localPosition;
			tempScale.y=height;
			camera3Person.lookAtPoint.localPosition=tempScale;
		}
	}//END OF SET LOOK HEIGHT
	
	public void setCamera3pDistace(float distance)
	{
		if(camera3Person!=null)
		{
			
			camera3Person.constantDistance=distance;
		}
	}//END OF SET CAMERA 3P DISTANCE
	
	
	/// <summary>
	/// At most one of the first-person and third-person flags ends up true, and only if that camera
	/// is assigned.
	/// </summary>
	public void toggleActiveCamera(bool is3personActive)
	{
		camera1pActive=false;
		camera3pActive=false;
		
		if(is3personActive)
		{
			if(camera3Person!=null)
			{
				camera3Person.enabled=true;
				camera3Person.toggleActive(true);
				if(camera1Person!=null)
				{
					camera1Person.toggleActive(false);
					camera1Person.enabled=false;
				}
				camera3pActive=true;
			}
		}
		else
		{
			if(camera1Person!=null)
			{
				camera1Person.enabled=true;
				camera1Person.toggleActive(true);
				if(camera3Person!=null)
				{
					camera3Person.toggleActive(false);
					camera3Person.enabled=false;
				}
				camera1pActive=true;
			}
		}
		
	}//END OF BUTTONTOCAMERA
	
	public void toggleCinematic(bool isCinematicActive, bool correctposition)
	{
		// Falls back to this object's transform when no active camera exists to copy the cinematic
		// start pose from.
		Transform targetTransform=transform;
		if(isCinematicActive)//ENABLE CINEMATIC CAMERA
		{
			if(camera3pActive)//DEACTIVATES THEM
			{
				if(camera3Person!=null)
				{
					camera3Person.toggleActive(false);
					targetTransform=camera3Person.camTransform;
				}
			}
			else
			{
				if(camera1Person!=null)
				{
					targetTransform=camera1Person.camTransform;
					camera1Person.toggleActive(false);
				}
			}
			
			if(cameraCinematic!=null)
			{
				cameraCinematic.activate();
			}
			
			if(correctposition && cameraCinematic!=null)
			cameraCinematic.positionCinematicCamera(targetTransform.position,targetTransform.rotation);
			
			cameraCinematicActive=true;
		}//END OF DEACTIVATE CAMERAS
		else
		{
			// Turning cinematic off restores whichever player camera was active before;
			// camera3pActive is not changed by this method.
			if(camera3pActive)//ACTIVATES THEM
			{
				if(camera3Person!=null)
				{
					camera3Person.toggleActive(true);
				}
			}
			else
			{
				if(camera1Person!=null)
				{
					camera1Person.toggleActive(true);
				}
			}
			
			if(cameraCinematic!=null)
			{
				cameraCinematic.desactivateAndEndFollow();
			}
			cameraCinematicActive=false;
		}
		
	}//END OF TOGGLE CINEMATIC CAMERA
	
	public void setCinematicTarget(Transform target)//DESTINY TO CINEMATIC CAMERA
	{
		if(cameraCinematic!=null)
		{
			cameraCinematic.startFollow(target);
		}
	}//END OF SET CINEMATIC TARGET
	
	//PLAYER FUNCTIONS
	public void setTarget(Transform tf)
	{
		if(camera3Person!=null)
		{
			camera3Person.rotateAroundTransform=tf;
			camera3Person.followingCameraPoint.target=tf;
		}
	}//END OF SETTARGET
	
	/// <summary>
	/// Only the third-person camera reports a rotation; any other view returns identity.
	/// </summary>
	public Quaternion getCameraRotation()
	{
		if(camera3pActive)
			return camera3Person.camTransform.rotation;
		else
			return Quaternion.identity;
	}//END OF GET CAMERA ROTATION
	
	public Transform getActiveCameraTransform()
	{
		if(camera3pActive)
			return camera3Person.camTransform;
		
		return transform;
	}
	
}//END OF CLASS
