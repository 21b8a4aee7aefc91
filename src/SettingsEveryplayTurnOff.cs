/*
 * Deactivates its own game object as soon as it starts, so the object stays hidden.
 */
using UnityEngine;

public class SettingsEveryplayTurnOff : MonoBehaviour 
{    
    void Start()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
