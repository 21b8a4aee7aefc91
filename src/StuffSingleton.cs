/*
 * Keeps four lists of StuffData items (hats, collars, shoes, glasses) on one object that survives
 * scene loads and is reached through a lazily resolved static accessor. loadDataFromPrefs walks
 * every list and gives each item the prefsParams that PrefsKeys.getStuffParams returns for its
 * category and index. saveAllStuff walks the same lists in the same order and passes each item's
 * prefsParams to PrefsKeys.saveStuff. Awake rewrites each item's displayName through per-category
 * tables that turn known English names into Chinese ones. Loading and saving both key an item by
 * its list position, so reordering a list changes which stored entry each item reads and writes.
 */
using UnityEngine;
using System.Collections.Generic;

public class StuffSingleton : MonoBehaviour {

    /// <summary>
    /// Set by Instance on first access. Because it is public, a non-null value assigned elsewhere
    /// stops Instance from searching or creating anything.
    /// </summary>
    public static StuffSingleton instance;
    /// <summary>
    /// These lists are serialized, so their contents come from the inspector. An item's index here
    /// is the number passed to PrefsKeys when loading and saving.
    /// </summary>
    public List<StuffData> hats;
    public List<StuffData> collars;
    public List<StuffData> shoes;
    public List<StuffData> glasses;

    public bool SAVE = false;

    /// <summary>
    /// On first use this looks for a scene object named "StuffSingleton" and reuses its component,
    /// or adds one if the object has none. If no such object exists, it creates a new object and
    /// component. Later calls return the cached field.
    /// </summary>
    public static StuffSingleton Instance
    {
        get {

            if (instance==null) {

                GameObject obj = GameObject.Find("StuffSingleton");
                if (obj != null){
                    // This runs before the component check, so the found object persists whichever
                    // branch follows.
                    DontDestroyOnLoad(obj);
                    StuffSingleton singleton = obj.GetComponent<StuffSingleton>();
                    if (singleton!=null){
                        instance = singleton;
                    }else{
                        instance = obj.AddComponent<StuffSingleton>();
                    }
                } else {
                    obj = new GameObject("StuffSingleton");
                    DontDestroyOnLoad(obj);
                    instance = obj.AddComponent<StuffSingleton>();
                }

            }
            return instance;
        }
    }


    /// <summary>
    /// A number of -1 means there is nothing to load and returns silently. An index at or beyond
    /// Count is logged and skipped; for example, with 12 items, number 12 logs an error and changes
    /// nothing.
    /// </summary>
    public void loadStuffFromPrefs(int number, List<StuffData> stuff, PrefsKeys.StuffType stuffType)
    {
        if (number == -1)
            return;
        if (number >= stuff.Count){
            Debug.LogError ("Stuff.loadHatFromPrefs : index is out of range");
            return;
        }
        // Overwrites the item's prefsParams with what PrefsKeys holds for this category and index.
        stuff[number].prefsParams = PrefsKeys.getStuffParams(stuffType, number);
    }

    /// <summary>
    /// Each loop passes only indexes 0 to Count-1, so the range check in loadStuffFromPrefs never
    /// fires from here. An empty list simply runs no iterations.
    /// </summary>
    public void loadDataFromPrefs()
    {
        int count = hats.Count;
        for (int i=0; i < count; i++){
            this.loadStuffFromPrefs(i,this.hats, PrefsKeys.StuffType.Hat);
        }
        count = collars.Count;
        for (int i=0; i < count; i++){
            this.loadStuffFromPrefs(i,this.collars, PrefsKeys.StuffType.Collar);
        }
        count = shoes.Count;
        for (int i=0; i < count; i++){
            this.loadStuffFromPrefs(i,this.shoes, PrefsKeys.StuffType.Shoes);
        }
        count = glasses.Count;
        for (int i=0; i < count; i++){
            this.loadStuffFromPrefs(i,this.glasses, PrefsKeys.StuffType.Glasses);
        }
    }

    /// <summary>
    /// Chooses the list by category and saves the indexed item's prefsParams. A category matching
    /// none of the four branches does nothing. An out-of-range index logs an error and returns
    /// without saving.
    /// </summary>
    public void saveStuffPrefs(int number, PrefsKeys.StuffType stuffType) {
        if (stuffType == PrefsKeys.StuffType.Hat)
            {
                if (number >= hats.Count) {
                    Debug.LogError ("Hats.loadHatFromPrefs : index is out of range");
                    return;
                }
                PrefsKeys.saveStuff (hats [number].prefsParams);
            } else
            if (stuffType == PrefsKeys.StuffType.Collar) {
                if (number >= collars.Count) {
                    Debug.LogError ("Collars.loadHatFromPrefs : index is out of range");
                    return;
                }
                PrefsKeys.saveStuff (collars [number].prefsParams);
            } else
            if (stuffType == PrefsKeys.StuffType.Glasses) {
            if (number >= glasses.Count) {
                    Debug.LogError ("Glasses.loadHatFromPrefs : index is out of range");
                    return;
                }
                PrefsKeys.saveStuff (glasses [number].prefsParams);
            } else
            if (stuffType == PrefsKeys.StuffType.Shoes) {
                if (number >= shoes.Count) {
                    Debug.LogError ("Shoes.loadHatFromPrefs : index is out of range");
                    return;
                }
                PrefsKeys.saveStuff (shoes [number].prefsParams);
            }
    }
    /// <summary>
    /// Mirrors loadDataFromPrefs, saving every item of every list through saveStuffPrefs by
    /// category and index.
    /// </summary>
    public void saveAllStuff()
    {
        int count = hats.Count;
        for (int i=0; i < count; i++){
            this.saveStuffPrefs(i,  PrefsKeys.StuffType.Hat);
        }
        count = collars.Count;
        for (int i=0; i < count; i++){
            this.saveStuffPrefs(i, PrefsKeys.StuffType.Collar);
        }
        count = shoes.Count;
        for (int i=0; i < count; i++){
            this.saveStuffPrefs(i,  PrefsKeys.StuffType.Shoes);
        }
        count = glasses.Count;
        for (int i=0; i < count; i++){
            this.saveStuffPrefs(i,  PrefsKeys.StuffType.Glasses);
        }
    }

    /// <summary>
    /// Display names are converted once, when this component wakes.
    /// </summary>
    void Awake()
    {
        ShowAllDecorateName();
    }

    /// <summary>
    /// Each displayName is replaced in place by its category's lookup. The tables only match
    /// English names, so an already converted name passes through unchanged, and a second run has
    /// no further effect.
    /// </summary>
    private void ShowAllDecorateName()
    {
        for (int i = 0; i < hats.Count; ++i)
        {
            hats[i].displayName = ChinesizationHats(hats[i].displayName);
        }

        for (int i = 0; i < collars.Count; ++i)
        {
            collars[i].displayName = ChinesizationCollars(collars[i].displayName);
        }
        for (int i = 0; i < shoes.Count; ++i)
        {
            shoes[i].displayName = ChinesizationShoes(shoes[i].displayName);
        }

        for (int i = 0; i < glasses.Count; ++i)
        {
            glasses[i].displayName = ChinesizationGlassess(glasses[i].displayName);
        }
    }

    /// <summary>
    /// Uses exact, case-sensitive comparison against each listed English hat name and returns any
    /// other name as it was. A null name throws, because Equals is called on it.
    /// </summary>
    private string ChinesizationHats(string hatname)
    {
        if (hatname.Equals("Magic Hat"))
        {
            hatname = "魔术帽";
        }
        else if (hatname.Equals("Gangsta Cap"))
        {
            hatname = "黑帮帽";
        }
        else if (hatname.Equals("Birthday Hat"))
        {
            hatname = "生日帽";
        }
        else if (hatname.Equals("G Cap"))
        {
            hatname = "G帽";
        }
        else if (hatname.Equals("NY Cap"))
        {
            hatname = "扬基帽";
        }
        else if (hatname.Equals("Pirate Hat"))
        {
            hatname = "海盗帽";
        }
        else if (hatname.Equals("Pope Hat"))
        {
            hatname = "教皇帽";
        }
        else if (hatname.Equals("Punk"))
        {
            hatname = "朋克帽";
        }
        else if (hatname.Equals("Skatebaord Helmet"))
        {
            hatname = "滑板头盔";
        }
        else if (hatname.Equals("Unicorn Horn"))
        {
            hatname = "独角兽的角";
        }
        else if (hatname.Equals("Viking Helmet"))
        {
            hatname = "海盗头盔";
        }
        else if (hatname.Equals("Winter Hat"))
        {
            hatname = "冬天的帽子";
        }
        return hatname;
    }

    /// <summary>
    /// Uses the same pattern for collars: an exact match replaces the name, and anything else is
    /// returned unchanged.
    /// </summary>
    private string ChinesizationCollars(string collarsname)
    {
        if (collarsname.Equals("Bracelet"))
        {
            collarsname = "颈镯";
        }
        else if (collarsname.Equals("Cone Collar"))
        {
            collarsname = "锥环";
        }
        else if (collarsname.Equals("Copper Chain"))
        {
            collarsname = "铜链";
        }
        else if (collarsname.Equals("Gangsta Collar"))
        {
            collarsname = "黑帮领";
        }
        else if (collarsname.Equals("Gem Collar"))
        {
            collarsname = "宝石领";
        }
        else if (collarsname.Equals("Gold Chain"))
        {
            collarsname = "金链子";
        }
        else if (collarsname.Equals("Green Collar"))
        {
            collarsname = "绿领";
        }
        else if (collarsname.Equals("Red Collar"))
        {
            collarsname = "红领";
        }
        else if (collarsname.Equals("Silver Chain"))
        {
            collarsname = "刺槐";
        }
        else if (collarsname.Equals("Spike Collar"))
        {
            collarsname = "心轴环";
        }
        return collarsname;
    }

    /// <summary>
    /// Uses the same pattern for glasses. Matching is case-sensitive, so a stored name must have
    /// exactly the casing written here, as with "SwAg".
    /// </summary>
    private string ChinesizationGlassess(string glassessname)
    {
        if (glassessname.Equals("Cyclop"))
        {
            glassessname = "独眼巨人";
        }
        else if (glassessname.Equals("Funny"))
        {
            glassessname = "奇异镜";
        }
        else if (glassessname.Equals("Kanye"))
        {
            glassessname = "卡内镜";
        }
        else if (glassessname.Equals("Nerd"))
        {
            glassessname = "呆子镜";
        }
        else if (glassessname.Equals("Oversized"))
        {
            glassessname = "墨镜";
        }
        else if (glassessname.Equals("Professor"))
        {
            glassessname = "教授镜";
        }
        else if (glassessname.Equals("Stars"))
        {
            glassessname = "星星镜";
        }
        else if (glassessname.Equals("SwAg"))
        {
            glassessname = "摇晃镜";
        }
        return glassessname;
    }

    /// <summary>
    /// Uses the same pattern for the shoes list. Names that match none of the four entries come
    /// back untouched.
    /// </summary>
    private string ChinesizationShoes(string shoesname)
    {
        if (shoesname.Equals("Sneakers"))
        {
            shoesname = "胶底运动鞋";
        }
        else if (shoesname.Equals("Sport"))
        {
            shoesname = "运动鞋";
        }
        else if (shoesname.Equals("Crocs"))
        {
            shoesname = "洞洞鞋";
        }
        else if (shoesname.Equals("Fins"))
        {
            shoesname = "帆布鞋";
        }
        return shoesname;
    }
}
