/*
 * Holds inspector references to four transforms, one per front/back and left/right position.
 */
using UnityEngine;

public class ShoesList : MonoBehaviour
{
  public Transform frontLeft;
  public Transform frontRight;
  public Transform backLeft;
  public Transform backRight;
}
