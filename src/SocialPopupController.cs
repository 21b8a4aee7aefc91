/*
 * Shows and hides a social message popup. showPopup chooses between a plain text layout and a
 * reward layout, then picks which answer buttons appear. The close button always shows, and
 * hidePopup closes the panel and every button.
 */
using UnityEngine;

public class SocialPopupController : MonoBehaviour {
	
	public PanelAnimationInfo SocialInfoPopupAnimation;
	public PanelAnimationInfo YesButtonAnimation;
	public PanelAnimationInfo NoButtonAnimation;
	public PanelAnimationInfo OkButtonAnimation;
	public PanelAnimationInfo CloseButtonAnimation;

	public UILabel PopupText;
	public UILabel PopupTextCongratulations;
	public UILabel PopupTextEarned;
	public UILabel PopupTextRewardValue;
	public UISprite GemSprite;
	public UISprite GoldSprite;

	
	void Start () {
	
	}
	
	public void showPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true) {
		SocialInfoPopupAnimation.Animate(true);

		// Any positive reward replaces the plain text with the congratulation, earned and value
		// labels plus one icon; zero or negative shows only the text.
		if ( reward > 0 ) {
			PopupText.enabled = false;
			PopupTextCongratulations.enabled = true;
			PopupTextRewardValue.enabled = true;
			PopupTextEarned.enabled = true;

			PopupTextRewardValue.text = reward.ToString();
			if ( rewardInGold ) {
				GoldSprite.enabled = true;
				GemSprite.enabled = false;
			} else {
				GoldSprite.enabled = false;
				GemSprite.enabled = true;
			}
			
		} else {
			PopupText.enabled = true;
			PopupText.text = text;
			GemSprite.enabled = false;
			GoldSprite.enabled = false;
			PopupTextRewardValue.enabled = false;
			PopupTextCongratulations.enabled = false;
			PopupTextEarned.enabled = false;
		}
		
		
		YesButtonAnimation.Animate(showYesNoButtons);
		NoButtonAnimation.Animate(showYesNoButtons);
		// Yes/No takes precedence: when both flags are true, OK stays hidden.
		if ( showYesNoButtons ) {
			OkButtonAnimation.Animate(false);
		} else {
			OkButtonAnimation.Animate(showOkButton);
		}

		CloseButtonAnimation.Animate(true);
	}
	
	public void hidePopup() {
		SocialInfoPopupAnimation.Animate(false);
		YesButtonAnimation.Animate(false);
		NoButtonAnimation.Animate(false);
		OkButtonAnimation.Animate(false);
		CloseButtonAnimation.Animate(false);
	}
}
