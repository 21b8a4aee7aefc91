/*
 * Shows a reward panel with either a gold or a gem icon and the amount, and hides it again.
 */
using UnityEngine;

public class RewardPopup : MonoBehaviour {
	
	public PanelAnimationInfo panelAnimation;
	public UILabel RewardValue;
    public GameObject GoldObject;
    public GameObject GemsObject;

    private int rewardValue;
    private bool rewardInGold = true;
	void Start () {
	
	}
	
    /// <summary>
    /// Exactly one icon is active: gold when rewardInGold is true, gems otherwise.
    /// </summary>
    public void showReward(bool rewardInGold, int rewardValue)
    {
        NGUITools.SetActive(GoldObject, rewardInGold);
        NGUITools.SetActive(GemsObject, !rewardInGold);
        RewardValue.text = rewardValue.ToString();
        this.rewardValue = rewardValue;
        this.rewardInGold = rewardInGold;
        panelAnimation.Animate(true);
    }

    public void closeRewardPanel()
    {
        panelAnimation.Animate(false);
    }
}
