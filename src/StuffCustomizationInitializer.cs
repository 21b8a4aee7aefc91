/*
 * In Awake, instantiates the accessory at index stuffNumber from the StuffSingleton list that
 * matches stuffType, then parents it here with its configured local rotation. Afterwards it
 * removes this component, so the setup runs once. A stuffType outside the four handled creates
 * nothing.
 */
using UnityEngine;

public class StuffCustomizationInitializer : MonoBehaviour
{
  public int stuffNumber;

  public PrefsKeys.StuffType stuffType;

  private void Awake() {
    if (stuffType == PrefsKeys.StuffType.Collar) {
      InitializeStuff(StuffSingleton.Instance.collars[stuffNumber]);
    } else if (stuffType == PrefsKeys.StuffType.Glasses) {
      InitializeStuff(StuffSingleton.Instance.glasses[stuffNumber]);
    } else if (stuffType == PrefsKeys.StuffType.Hat) {
      InitializeStuff(StuffSingleton.Instance.hats[stuffNumber]);
    } else if (stuffType == PrefsKeys.StuffType.Shoes) {
      InitializeStuff(StuffSingleton.Instance.shoes[stuffNumber]);
    }

    // Destroy(this) removes only this component, not the GameObject that now holds the accessory.
    Destroy(this);
  }


  public GameObject InitializeStuff(StuffData stuff) {
    GameObject stuffObject = null;
    stuffObject = Instantiate(stuff.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
    stuffObject.transform.parent = transform;
    // Rotation is read as Euler degrees relative to this parent, and the position is reset to the
    // parent's origin.
    stuffObject.transform.localRotation = Quaternion.Euler(stuff.Rotation);
    stuffObject.transform.localPosition = Vector3.zero;
    stuffObject.name = stuff.displayName;
    return stuffObject;
  }
}
