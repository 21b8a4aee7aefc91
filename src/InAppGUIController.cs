/*
 * Shows or hides the in-app popup, either through the required PanelAnimationInfo animation or by
 * switching the GameObject's active state directly.
 */
using UnityEngine;

[RequireComponent(typeof(PanelAnimationInfo))]
public class InAppGUIController : MonoBehaviour 
{
    private PanelAnimationInfo panelAnimation;
	// Use this for initialization
	void Start () 
    {
        panelAnimation = GetComponent<PanelAnimationInfo>();
        if (panelAnimation == null)
        {
            Debug.LogError("InAppGUIController, PanelAnimation == null!");
        }
	}

    public void showPopup(bool show)
    {
        panelAnimation.Animate(show);
    }

    public void forceShowPopup(bool show)
    {
        NGUITools.SetActive(gameObject, show);
    }
	
}
