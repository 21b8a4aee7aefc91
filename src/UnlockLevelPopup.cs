/*
 * Shows a popup for a locked level. It fills in the required level's icon and number and the
 * target level's name and gem cost from Levels.Instance, then activates the render picture that
 * matches the target level. Names on a fixed list are swapped for fixed replacement strings, and
 * other names pass through unchanged. Start must run first to fetch PanelAnimationInfo and set the
 * fixed label texts.
 */
using UnityEngine;

public class UnlockLevelPopup : MonoBehaviour
{
	/// <summary>
	/// Prefix of the number sprite names; setLevelIcon appends the level number plus one.
	/// </summary>
	private const string HOUSE_NUMBER = "cat_sim_levels_";

	PanelAnimationInfo panelAnimation;

	public UISprite levelIconHouse;
	public UISprite levelIconGarden;
	public UISprite levelIconFloor1;
	public UISprite levelIconFloor2;

	public UISprite levelNumber;
	public UILabel levelToUnlockName;
	public UILabel levelToUnlockCost;

	public LevelParams levelToUnlcok;
	public LevelParams levelRequired;
	public int gemsToUnlock;

	public PopupInfo.PopupPictures[] pictures;

	void Start()
	{
		panelAnimation = GetComponent<PanelAnimationInfo>();
        Chinesization();
	}

	public void showLockedDoorPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		panelAnimation.Animate(true, false);

		LevelData levelDataToUnlock = Levels.Instance.getLevelData(levelToUnlock);
		LevelData levelDataRequired = Levels.Instance.getLevelData(levelRequired);

		// The icon and number show the required level, while the name, cost and picture show the
		// level to unlock.
		setLevelIcon(levelRequired.type, levelRequired.number, levelRequired.partNumber);

		Debug.Log("nova--UnlockLevelPopup--ShowLockedDoorPopup:" + levelDataToUnlock.displayName);
        levelToUnlockName.text = ChinesizationName(levelDataToUnlock.displayName);
		levelToUnlockCost.text = levelDataToUnlock.gems.ToString();

		// Stored in fields, along with both levels, so the values stay readable after this call
		// returns.
		gemsToUnlock = levelDataToUnlock.gems;

		levelToUnlcok = levelToUnlock;
		this.levelRequired = levelRequired;

		showLevelRender(levelToUnlcok);
	}

	private void showLevelRender(LevelParams level)
	{
		// Every picture whose type matches is activated and every other one deactivated, so
		// several entries of the same type would all show.
		PopupInfo.infoPopupPictureType pictureType = PopupInfo.levelParamsToPopupPictureType(level);

		for (int i = 0; i < pictures.Length; i++)
		{
			if (pictures[i].pictureType == pictureType)
			{
				NGUITools.SetActive(pictures[i].Picture, true);
			}
			else
			{
				NGUITools.SetActive(pictures[i].Picture, false);
			}
		}
	}

	public void hideLockedDoorPopup()
	{
		panelAnimation.Animate(false, false);
	}
	
	private void setLevelIcon(PrefsKeys.LevelType level, int levelNumber, int levelPart)
	{
		// Level numbers start at zero, so number 0 selects sprite suffix 1 and number 2 selects
		// suffix 3.
		this.levelNumber.spriteName = HOUSE_NUMBER + (levelNumber + 1);

		// Each valid case enables exactly one of the four icons. Other level types change no
		// icons, and a House part above 1 only logs an error, leaving the previous icons in place.
		if (level == PrefsKeys.LevelType.Garden)
		{
			levelIconHouse.enabled = false;
			levelIconGarden.enabled = true;
			levelIconFloor1.enabled = false;
			levelIconFloor2.enabled = false;
		}
		else if (level == PrefsKeys.LevelType.House)
		{
			// House level 0 uses the house icon whatever its part; later House levels pick a floor
			// icon by part.
			if (levelNumber == 0)
			{
				levelIconHouse.enabled = true;
				levelIconGarden.enabled = false;
				levelIconFloor1.enabled = false;
				levelIconFloor2.enabled = false;
			}
			else
			{
				if (levelPart == 0)
				{
					levelIconHouse.enabled = false;
					levelIconGarden.enabled = false;
					levelIconFloor1.enabled = true;
					levelIconFloor2.enabled = false;
				}
				else if (levelPart == 1)
				{
					levelIconHouse.enabled = false;
					levelIconGarden.enabled = false;
					levelIconFloor1.enabled = false;
					levelIconFloor2.enabled = true;
				}
				else
				{
					Debug.LogError("UnlockLevelPopup, setLevelIcon(), levelPart > 1!");
				}
			}
		}
	}
	
    private string ChinesizationName(string levelname)
    {
        // Matches are exact and case-sensitive, so an unlisted name such as "Farm 3" is returned
        // unchanged.
        if (levelname.Equals("Farm 1"))
        {
            levelname = "农场 1";
        }
        else if (levelname.Equals("Farm 2"))
        {
            levelname = "农场 2";
        }
        else if (levelname.Equals("Warehouse"))
        {
            levelname = "仓库";
        }
        else if (levelname.Equals("Crossroads"))
        {
            levelname = "十字路口";
        }
        else if (levelname.Equals("Forest"))
        {
            levelname = "森林";
        }

        return levelname;
    }

	private void OnShowChild(Transform parent)
	{
		// Logs each parent and child name pair recursively, depth first.
		for (int i = 0; i < parent.childCount; i++)
		{
			Debug.Log("父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);
			OnShowChild(parent.GetChild(i));
		}
	}
	
	private void OnShowText(Transform parent)
	{
		// Unity's GetComponentsInChildren also includes a label on the parent itself, if there is
		// one.
		UILabel[] label = parent.transform.GetComponentsInChildren<UILabel>();
		for (int i = 0; i < label.Length; i++)
		{
			Debug.Log("字体父对象的名字是：" + label[i].transform.parent.name + "字体的名字是：" + label[i].transform.name + "字体是" + label[i].text);
		}
	}
	
	private void Chinesization()
	{
        // Sets four labels found by fixed child paths. A missing path makes Find return null, and
        // the GetComponent call then throws.
        transform.Find("GUI/UnlockRequirements/Or").GetComponent<UILabel>().text = "或";
        transform.Find("GUI/UnlockRequirements/Stars/Score").GetComponent<UILabel>().text = "分数";
		transform.Find("GUI/UnlockRequirements/LevelIcon/In").GetComponent<UILabel>().text = "在";
		transform.Find("GUI/Buy/UnlockNow").GetComponent<UILabel>().text = "立即解锁!";
	}
}
