/*
 * Serves as the view layer of the character customization screen. Its display methods set labels,
 * sprites and colliders directly or call Animate on PanelAnimationInfo panels. Its button handlers
 * carry no logic beyond an occasional log line and forward the press to the CharacterCustomization
 * reference. Photo mode and the in-app popup each hide the same five customization panels, so
 * these groups move together. Every reference comes from the inspector and is used without a null
 * check, so each one must be assigned.
 */
using UnityEngine;
using System;

public class CharacterCustomizationGUI : MonoBehaviour  {
	
	/// <summary>
	/// Marked Serializable so the inspector shows this group of references under the single
	/// elements field. Every field must be wired there before any show method runs.
	/// </summary>
	[Serializable]
	public class GUIElements {
		public UILabel PlayLabel;
		public PanelAnimationInfo playButtonAnimation;
		
		public UILabel DisplayName;
		public PanelAnimationInfo buyButtonAnimation;
		public PanelAnimationInfo radioButtonsAnimation;
		public PanelAnimationInfo shopAnimation;
		public PanelAnimationInfo takeEverythingOffAnimation;
		public PanelAnimationInfo arrowsNNameAnimation;
		public PanelAnimationInfo photoButtonAnimation;
		public PanelAnimationInfo shareFacebookAnimation;
		public InAppGUIController inAppsGUI;
		public PanelAnimationInfo loadingPanelAnimation;
		public PanelAnimationInfo characterStatsPanelAnimation;
		public UILabel BuyLabel;
		public UISprite GoldSprite;
		public UISprite GemSprite;
		public UISprite RightArrowSprite;
		public UISprite LeftArrowSprite;
		public BoxCollider catModelButtonCollider;
	}
	
	public GUIElements elements;
	
	public SocialPopupController socialPopup;
	public CharacterCustomization characterCustomization;
	public RewardPopup rewardPopup;
	public PanelAnimationInfo WouldYouLikeToBuyPanelAnimation;

	private const int HIDE_POSITION_Y = 10000;

	void Start () {
	}
	
	public void showPlay(bool show){
		// The collider sits on the label's parent, which is the button object. Disabling it along
		// with the hide animation keeps a hidden Play button from taking taps.
		elements.PlayLabel.transform.parent.collider.enabled = show;
		elements.playButtonAnimation.Animate(show,false);
	}
	
	public void changePlayLabelText(string text){
		elements.PlayLabel.text = text;
	}
	
	public void changeDisplayName(string name){
		elements.DisplayName.text = name;
	}
	
	public void setPrice(bool gold, int value){
		// Only one currency icon is visible at a time. For example, setPrice(true, 250) shows the
		// gold sprite, hides the gem sprite and sets the label to "250".
		elements.GoldSprite.enabled = gold;
		elements.GemSprite.enabled = !gold;
		elements.BuyLabel.text = value.ToString();
	}
	
	public void showPrice(bool show){
		elements.buyButtonAnimation.Animate(show,false);
		// The buy button and the photo button are mutually exclusive: showing a price hides the
		// photo button, and hiding the price brings it back.
		showPhotoButton(! show);
	}
	
	public void showPhotoButton(bool show){
		elements.photoButtonAnimation.Animate(show,false);
	}
	
	public void showPhotoMode(bool show) {
		// Photo mode (show = true) hides the five customization panels and reveals the share
		// button; show = false reverses both.
		elements.radioButtonsAnimation.Animate(!show, false);
		elements.characterStatsPanelAnimation.Animate(!show, false);
		elements.shopAnimation.Animate(!show, false);
		elements.takeEverythingOffAnimation.Animate(!show, false);
		elements.arrowsNNameAnimation.Animate(!show, false);
		
		elements.shareFacebookAnimation.Animate(show, false);
	}
	
	public void showInApps(bool show) {
		elements.inAppsGUI.showPopup(show);
		
		// Hides the same five panels as photo mode, but the share button is hidden in both
		// directions. Closing the in-app popup therefore does not restore it;
		// showFacebookShareButton brings it back.
		elements.radioButtonsAnimation.Animate(!show, false);
		elements.characterStatsPanelAnimation.Animate(!show, false);
		elements.shopAnimation.Animate(!show, false);
		elements.takeEverythingOffAnimation.Animate(!show, false);
		elements.arrowsNNameAnimation.Animate(!show, false);
		elements.shareFacebookAnimation.Animate(false, false);
	}

	public void authorizationFailed() {
		socialPopup.showPopup(Localization.Get("authorization failed"), true, true, 0, true);
	}

	public void postSuccess() {
	}

	public void postCanceled() {
		// The canceled and failed messages use the same localization key and differ only in the
		// two boolean flags passed to showPopup.
		socialPopup.showPopup(Localization.Get("post not send"), true, false, 0, true);
	}

	public void postFailed() { 
		socialPopup.showPopup(Localization.Get("post not send"), false, true, 0, true);
	}

	public void showFacebookShareButton(bool show) {
		elements.shareFacebookAnimation.Animate(show, false);
	}
	
	public void hideSocialInfoPopup() {
		socialPopup.hidePopup();
	}
	public void showLeftArrow(bool show){
		elements.LeftArrowSprite.enabled = show;
	}
	
	public void showRightArrow(bool show){
		elements.RightArrowSprite.enabled = show;
	}
	
	public void showLoadingPanel(bool show) {
		elements.loadingPanelAnimation.Animate(show, false);
	}
	
	public void showRewardPopup(bool rewardInGold, int rewardValue) {
		rewardPopup.showReward(rewardInGold, rewardValue);
	}

	public void showWouldYouLikeToBuyPopup (bool show){
		WouldYouLikeToBuyPanelAnimation.Animate(show, false);
	}

	/// <summary>
	/// From here down, each method is a button target that forwards to the matching
	/// CharacterCustomization method, with a log line in play and backToMenu. Behaviour changes
	/// belong in CharacterCustomization.
	/// </summary>
	public void buyCurrentItem()
	{
		characterCustomization.buyCurrentItem();
	}

	public void changeItemPrevious()
	{
		characterCustomization.changeItemPrevious();
	}

	public void changeItemNext()
	{
		characterCustomization.changeItemNext();
	}
	
	public void radioButtonChooseCharacter()
	{
		characterCustomization.radioButtonChooseCharacter();
	}
	
	public void radioButtonChooseCollar()
	{
		characterCustomization.radioButtonChooseCollar();
	}
	
	public void radioButtonChooseHat()
	{
		characterCustomization.radioButtonChooseHat();
	}
	
	public void radioButtonChooseGlasses()
	{
		characterCustomization.radioButtonChooseGlasses();
	}
	
	public void radioButtonChooseShoes()
	{
		characterCustomization.radioButtonChooseShoes();
	}
	
	public void photoTouched()
	{
		characterCustomization.photoTouched();
	}
	
	public void openShop()
	{
		characterCustomization.openShop();
	}
	
	public void closeShop()
	{
		characterCustomization.closeShop();
	}
	
	public void takeEverythingOff()
	{
		characterCustomization.takeEverythingOff();
	}
	
	public void facebookShare()
	{
		characterCustomization.facebookShare();
	}
	
	public void closeSocialPopup()
	{
		characterCustomization.closeSocialPopup();
	}

	public void play()
	{
		
		Debug.Log("lordetec--CharacterCustomizationGUI--backToMenu");
		characterCustomization.play();
	}

	public void backToMenu()
	{
		Debug.Log("lordetec--CharacterCustomizationGUI--backToMenu");
		characterCustomization.backToMenu();
	}

	#region CAT

	public void BuyCatYesPressed() {
		characterCustomization.BuyCatYesPressed();
	}

	public void BuyCatNoPressed() {
		characterCustomization.BuyCatNoPressed();
	}
	
	public void CatModelPressed() {
		characterCustomization.CatModelPressed();
	}

	/// <summary>
	/// Only the BoxCollider is toggled, not any visual, so show = false just stops the cat model
	/// from reacting to presses.
	/// </summary>
	public void showCatButton(bool show) {
		((BoxCollider)elements.catModelButtonCollider).enabled = show;
	}
	#endregion
	public void takePhoto()
	{
		characterCustomization.takePhoto();
	}
}
