/*
 * Fills a level detail panel: setLevelData shows exactly the given number of stars and hides the
 * rest, writes the localized score line and stores the level.
 */
using UnityEngine;

public class ChooseLevelInfo : MonoBehaviour {

  public UISprite[] stars;

  public UILabel record;

  public LevelParams level;

	// Use this for initialization
	void Start () {
	
	}
	
	public void setLevelData (int stars, int record, LevelParams level) {
    for(int i = 0; i < this.stars.Length; i++) {

      // Example: 2 stars on 3 sprites turns on indexes 0 and 1 and turns off index 2.
      if (i < stars) {
        this.stars[i].enabled = true;
      }
      else {
        this.stars[i].enabled = false;
      }
    }

    this.record.text = Localization.Get("your score") + ": " + record;

    this.level = level;
  }
}
