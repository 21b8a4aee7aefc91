/*
 * Fills one shop entry from its InAppType. The entry shows gem count, gold in thousands, title and
 * price text. When one resource is zero, that container is hidden and the other is moved to a
 * fixed x of 10.
 */
using UnityEngine;

[System.Serializable]
public class InAppGUISerialized
{
    public Transform GemContainer;
    /// <summary>
    /// Private and without SerializeField, so Unity does not serialize it; Start finds the label
    /// under GemContainer at runtime.
    /// </summary>
    private UILabel gems;
    public Transform GoldContainer;
    private UILabel gold;

    public UILabel Title;
    public UILabel Cost;

    public UILabel Gems
    {
        set { gems = value; }
        get { return gems; }
    }

    public UILabel Gold
    {
        set { gold = value; }
        get { return gold; }
    }
}
public class InAppData : MonoBehaviour
{
    public InAppValues.InAppType Type;
    public InAppGUISerialized InAppGUI;

    private static float OneResourcePositionX = 10f;
    // Use this for initialization
    void Start()
    {
        // Takes the first UILabel found under each container, so each container needs one.
        InAppGUI.Gems = InAppGUI.GemContainer.GetComponentInChildren<UILabel>();
        InAppGUI.Gold = InAppGUI.GoldContainer.GetComponentInChildren<UILabel>();
        
        int gemsCount = InAppValues.getGems(Type);
        int goldCount = InAppValues.getGold(Type);
        
        InAppGUI.Gems.text = gemsCount.ToString();
        // Integer division shows gold in whole thousands: 4000 gives "4k", 50000 gives "50k".
        InAppGUI.Gold.text = (goldCount / 1000) + "k";
        
        InAppGUI.Title.text = InAppValues.getName(Type);
        InAppGUI.Cost.text = InAppValues.getPrice(Type);
        
        // When both counts are zero only this branch runs, hiding gold and moving the gem
        // container; an entry with both resources keeps its layout.
        if (goldCount == 0)
        {
            NGUITools.SetActive(InAppGUI.GoldContainer.gameObject, false);
            InAppGUI.Gold.text = string.Empty;
            InAppGUI.GemContainer.transform.localPosition = new Vector3(OneResourcePositionX,
                                                                        InAppGUI.GemContainer.transform.localPosition.y,
                                                                        InAppGUI.GemContainer.transform.localPosition.z);
        }
        else if(gemsCount == 0)
        {
            NGUITools.SetActive(InAppGUI.GemContainer.gameObject, false);
            InAppGUI.Gems.text = string.Empty;
            InAppGUI.GoldContainer.transform.localPosition = new Vector3(OneResourcePositionX,
                                                                        InAppGUI.GoldContainer.transform.localPosition.y,
                                                                        InAppGUI.GoldContainer.transform.localPosition.z);
        }
        
    }
}
