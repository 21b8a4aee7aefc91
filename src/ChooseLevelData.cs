/*
 * Shows one level button's state from saved level prefs at Start. It collects the three star
 * sprites by child name and enables one per earned star. An unlocked level gets the glow sprite,
 * plus a pulse animation if it hasn't been played yet. A locked level gets the grey outline colour
 * and an icon name with a greyscale suffix.
 */
using UnityEngine;

public class ChooseLevelData : MonoBehaviour {

  private const string GREY_SCALE = "_g";
  private const string UNLOCKED_LEVEL_SPRITE_NAME = "cat_sim_levels_circle_glow_half_blue";

  public AnimationClip pulseAnimation;
  public Transform stars;
  private UISprite[] starSprites;
  public UISprite buttonSprite;
  public UILabel houseNumber;
  public UISprite levelIcon;
  public LevelParams level;
  
  public Color greyColor;

	// Use this for initialization
	void Start () {
    // The stars must be collected before setDataFromPrefs, which indexes this array.
    starSprites = new UISprite[3];
    getStarsFromTransform(stars, starSprites);
    setDataFromPrefs(level, starSprites, buttonSprite);

	}

  private void setDataFromPrefs (LevelParams level, UISprite[] levelStars, UISprite buttonSprite) 
  {
    LevelPrefs levelPrefs = Levels.Instance.getLevelPrefs(level);
    int stars = levelPrefs.stars;
    bool unlocked  = levelPrefs.unlocked;
    bool played = levelPrefs.played;
    int record = levelPrefs.record;

    // This loop only enables sprites and leaves the others in their scene state; a count of 0
    // enables none.
    for(int i = 0; i < stars; i++) {

      levelStars [i].enabled = true;
    }

    if (unlocked) {
      buttonSprite.spriteName = UNLOCKED_LEVEL_SPRITE_NAME;
      // Setting normalSprite as well keeps UIButton from switching back to its old sprite when its
      // state changes.
      buttonSprite.GetComponent<UIButton>().normalSprite = UNLOCKED_LEVEL_SPRITE_NAME;

      if (!played) {
        Animation anim = buttonSprite.transform.gameObject.AddComponent<Animation>();
        anim.AddClip(pulseAnimation, "pulse");
        anim.Play("pulse");
      }

    }
    else {
      houseNumber.effectColor = greyColor;
      // Appends "_g", so an icon named "house" becomes "house_g"; a sprite with that name must
      // exist in the atlas.
      levelIcon.spriteName = levelIcon.spriteName + GREY_SCALE;
    }
  }

  private void getStarsFromTransform (Transform Stars, UISprite[] starSprites) 
  {
    // Children not named Star1 to Star3 are ignored, and a missing star leaves its slot null.
    foreach(Transform starTransform in Stars) {

      if (starTransform.name == "Star1") {
        starSprites[0] = starTransform.GetComponent<UISprite>();
      }
      if (starTransform.name == "Star2") {
        starSprites[1] = starTransform.GetComponent<UISprite>();
      }
      if (starTransform.name == "Star3") {
        starSprites[2] = starTransform.GetComponent<UISprite>();
      }
    }
  }
}
