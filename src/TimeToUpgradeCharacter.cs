/*
 * Shows or hides its panel through PanelAnimationInfo, and show first sets the GUI/Title label to
 * a fixed string. Start must run before either call because it fetches the panel component.
 */
using UnityEngine;

public class TimeToUpgradeCharacter : MonoBehaviour
{
	PanelAnimationInfo panelAnimation;

	void Start()
	{
		panelAnimation = GetComponent<PanelAnimationInfo>();
	}

	public void show()
	{
        OnChinesization();
        panelAnimation.Animate(true, false);
	}

	public void hide()
	{
		panelAnimation.Animate(false, false);
	}

    private void OnChinesization()
    {
        transform.Find("GUI/Title").GetComponent<UILabel>().text = "是时候升级你的猪了！";
    }
}
