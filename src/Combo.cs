/*
 * Tracks a timed hit streak on one scene object. Callers report each hit through objectHit, which
 * counts items, restarts a ResetCombo timer and reports partial progress to PointController until
 * requiredItems is reached. completeCombo then awards finishing points and grants a reward chosen
 * by whether the combo was already finished in saved data. It also notifies configured receivers,
 * charges BoostController and reverts shader swaps. isFirstReward and saveFinished read and write
 * that saved flag through PrefsKeysCombo, keyed per level when levelUniqueID is set, and the combo
 * name is translated in Start before any display call uses it.
 */
using UnityEngine;

public class Combo : MonoBehaviour
{
    /// <summary>
    /// Shown when the combo completes. Start replaces it with a translated string when it exactly
    /// matches an entry in ChinesizationComboName.
    /// </summary>
    public string comboName;
    /// <summary>
    /// Key for the saved finished flag. Together with levelUniqueID it decides whether the
    /// first-time or the repeat reward is given.
    /// </summary>
    public string comboID;
    /// <summary>
    /// When true, the saved flag is also keyed by the active level, so the same comboID is tracked
    /// separately in each level.
    /// </summary>
    public bool levelUniqueID;
    /// <summary>
    /// Label sent as the progress name in partial reports. When null or empty, the hit object's
    /// name is used instead.
    /// </summary>
    public string partialName;
    /// <summary>
    /// Hits whose count, after incrementing, is still below this value only add plain points and
    /// skip the timing check. With the default of 1 that branch is never taken, because the first
    /// hit already makes the count 1.
    /// </summary>
    public int itemsToStartCounting = 1;
    /// <summary>
    /// Count at which objectHit calls completeCombo. Partial progress is only reported when this is
    /// above 1.
    /// </summary>
    public int requiredItems;
    /// <summary>
    /// Combined with hasBeenCompleted, makes later hits pass their points straight to
    /// PointController without counting toward the combo again.
    /// </summary>
    public bool stopIfCompleted = true;
    /// <summary>
    /// Set by completeCombo and not cleared anywhere here, so it lasts for this component's
    /// lifetime, independent of the saved flag.
    /// </summary>
    private bool hasBeenCompleted;
    /// <summary>
    /// Seconds allowed between hits. Used both as the delay of the scheduled ResetCombo and in the
    /// elapsed-time check in objectHit.
    /// </summary>
    public float maxTimeBetweenHits = 0.25f;
    /// <summary>
    /// Hits in the current streak. Zeroed by ResetCombo.
    /// </summary>
    private int currentItems = 0;
    /// <summary>
    /// Granted when the saved flag shows no earlier completion; rewardNextTime is granted on every
    /// later completion.
    /// </summary>
    public RewardData rewardFirstTime;
    public RewardData rewardNextTime;
    /// <summary>
    /// Time.time of the previous counted hit. It starts at 0, but the first hit skips the gap check
    /// because currentItems is then only 1.
    /// </summary>
    private float lastHitTime = 0.0f;
    /// <summary>
    /// Fixed bonus passed to PointController on completion, and added to the collected points
    /// before rounding when totals are shown.
    /// </summary>
    public int pointsReward = 100;
    /// <summary>
    /// partialColor colours partial progress reports; completedColor colours the completion report.
    /// </summary>
    public Color partialColor = Color.white;
    public Color completedColor = Color.white;
    /// <summary>
    /// pointsCollected is the running sum of hit points in the current streak. totalPointsCollected
    /// accumulates those running sums in addPartialPoints. Both are zeroed on reset.
    /// </summary>
    public int pointsCollected;
    public int totalPointsCollected;
    /// <summary>
    /// Optional receiver that is sent methodName, with this GameObject as the argument, through
    /// StaticHelpers.SendCustomMessage on completion. It is skipped when the receiver is null or
    /// methodName is null or empty.
    /// </summary>
    public GameObject customReceiver;
    public string methodName;
    /// <summary>
    /// Further receiver and method pairs, messaged the same way on completion. Entries with a null
    /// receiver or a null or empty method are skipped.
    /// </summary>
    public ComboReceiverData[] additionalReceiverData;

    /// <summary>
    /// Forwarded unchanged to PointController.addComboPoints with each partial report.
    /// </summary>
    public bool playPartialSound = true;

    /// <summary>
    /// Sent breakInvoke once the combo counts as finished, either already in saved data at Start or
    /// on completion.
    /// </summary>
    public TipInvoke tipForThisCombo;

    /// <summary>
    /// Swaps shaders in onLevelSet and reverts them on completion. Looked up on this GameObject in
    /// Awake when not assigned.
    /// </summary>
    public SwapShaderController swapShaderController;


    void Awake()
    {
        // Subscribes in Awake so the handler is in place before any level-set event. This needs
        // InteractionController.Instance and its gameflow to exist already.
        InteractionController.Instance.gameflow.onLevelSet += onLevelSet;

        // Falls back to a SwapShaderController on the same GameObject. The result may still be
        // null, and onLevelSet and completeCombo both check for that before using it.
        if (swapShaderController == null)
        {
            swapShaderController = GetComponent<SwapShaderController>();
        }
    }


    void Start()
    {
        // Clears the streak state. If the saved flag shows the combo was finished before, its tip
        // is sent breakInvoke.
        lastHitTime = 0.0f;
        currentItems = 0;
        pointsCollected = 0;
        totalPointsCollected = 0;
        if (tipForThisCombo != null)
        {
            if (!isFirstReward())
            {
                tipForThisCombo.breakInvoke();
            }
        }

        // Translated once here, so every later message to PointController uses the translated
        // name. comboName must be non-null, because the lookup calls Equals on it.
        comboName = ChinesizationComboName(comboName);
        Debug.Log("dev--Combo--ComboName:" + comboName);




    }

    /// <summary>
    /// Counts one hit into the streak. Example with requiredItems 3, itemsToStartCounting 1 and
    /// maxTimeBetweenHits 0.25: hits at 0.0, 0.1 and 0.2 s make currentItems 1, 2 and 3, each
    /// reports partial progress, and the third calls completeCombo. If the third hit came at 0.5 s
    /// instead, the ResetCombo scheduled at 0.35 s would already have zeroed the count.
    /// </summary>
    public void objectHit(int points, string objectName, Color objectColor)
    {
        // A completed combo that stops counting still awards the hit's points, but touches neither
        // the counter nor the timer.
        if (hasBeenCompleted && stopIfCompleted)
        {
            PointController.Instance.addPoints(points, objectName);
            return;
        }

        currentItems++;

        // Restarts the countdown. If no further hit arrives within maxTimeBetweenHits, ResetCombo
        // runs by name and zeroes the streak, so the string must stay equal to that method's name.
        CancelInvoke("ResetCombo");
        Invoke("ResetCombo", maxTimeBetweenHits);

        // Hits below the counting threshold are scored as ordinary points and still accumulate
        // into both streak totals. They return before the gap check, partial reporting and
        // completion.
        if (currentItems < itemsToStartCounting)
        {
            lastHitTime = Time.time;
            PointController.Instance.addPoints(points, objectName);
            pointsCollected += points;
            totalPointsCollected += points;
            return;

        }

        // Backup to the timer. If the gap since the last hit exceeds the limit while more than one
        // item is counted, the streak is zeroed and the ResetCombo scheduled just above is
        // cancelled.
        if (Time.time > lastHitTime + maxTimeBetweenHits && currentItems > 1)
        {
            ResetCombo();
            CancelInvoke("ResetCombo");
        }

        // Stored after the gap check, so that check compares against the previous hit rather than
        // this one.
        lastHitTime = Time.time;

        // Single-item combos send no partial progress report.
        if (requiredItems > 1)
        {
            addPartialPoints(points, objectName, objectColor);
        }

        // Using >= rather than == means a count that has gone past requiredItems still completes.
        if (currentItems >= requiredItems)
        {
            completeCombo();
        }


    }

    /// <summary>
    /// Overload for callers without a colour; the object colour defaults to white.
    /// </summary>
    public void objectHit(int points, string objectName)
    {
        objectHit(points, objectName, Color.white);
    }


    /// <summary>
    /// Ends the streak in order: it stops the pending reset, reports finishing points, marks
    /// completion, grants the reward, clears the streak and notifies listeners. The rounded total
    /// must be computed before ResetCombo, which zeroes totalPointsCollected. It is public, so it
    /// can also be called without any hits.
    /// </summary>
    public void completeCombo()
    {
        CancelInvoke("ResetCombo");

        // Rounds the displayed total down to a step that grows with its size: 25 up to and
        // including 200, then 50, 100, 250 and 500, and 1000 above 10000. Example: pointsReward
        // 100 plus 1840 collected gives 1940, which is above 1750, so the step is 250 and 1940 /
        // 250 * 250 = 1750 by integer division.
        if (PointController.showTotalPointsForCombos)
        {
            int totalPoints = pointsReward + totalPointsCollected;
            int rounder = 25;
            if (totalPoints > 10000)
            {
                rounder = 1000;
            }
            else if (totalPoints > 4000)
            {
                rounder = 500;
            }
            else if (totalPoints > 1750)
            {
                rounder = 250;
            }
            else if (totalPoints > 800)
            {
                rounder = 100;
            }
            else if (totalPoints > 200)
            {
                rounder = 50;
            }

            totalPoints = (totalPoints / rounder) * rounder;
            PointController.Instance.addComboFinishedPoints(pointsReward, totalPoints, comboName, completedColor);
        }
        else
        {
            // Without the total option, only pointsReward, the name and the colour are reported.
            PointController.Instance.addComboFinishedPoints(pointsReward, comboName, completedColor);
        }

        // From here on, if stopIfCompleted is set, objectHit no longer counts hits for this
        // instance.
        hasBeenCompleted = true;
        // rewardPlayer reads the saved flag before writing it. This completion therefore gets the
        // first-time reward only if no earlier completion was saved.
        rewardPlayer();
        ResetCombo();

        // Both receiver paths pass this GameObject as the message argument.
        if (customReceiver != null && methodName != null && methodName != string.Empty)
        {
            StaticHelpers.SendCustomMessage(customReceiver, methodName, gameObject);
        }

        if (additionalReceiverData.Length > 0)
        {
            for (int q = 0; q < additionalReceiverData.Length; q++)
            {
                if (additionalReceiverData[q].receiver != null && additionalReceiverData[q].method != null && additionalReceiverData[q].method != string.Empty)
                {
                    StaticHelpers.SendCustomMessage(additionalReceiverData[q].receiver, additionalReceiverData[q].method, gameObject);
                }
            }
        }

        // Charged on every completion, including repeat completions when stopIfCompleted is false.
        BoostController.Instance.chargeWithComboCompleted();

        // Same tip call that Start makes for combos already finished in saved data.
        if (tipForThisCombo != null)
        {
            tipForThisCombo.breakInvoke();
        }


        // Undoes the swap made in onLevelSet.
        if (swapShaderController != null)
        {
            swapShaderController.RevertAll();
        }

    }


    /// <summary>
    /// Returns true when no finished flag is saved for comboID. With levelUniqueID the key includes
    /// the active level, so finishing the combo in one level leaves other levels at the first
    /// reward.
    /// </summary>
    public bool isFirstReward()
    {
        if (levelUniqueID)
        {
            return !PrefsKeysCombo.getComboFinished(comboID, Levels.Instance.getActiveLevel());
        }
        else
        {
            return !PrefsKeysCombo.getComboFinished(comboID);
        }
    }

    /// <summary>
    /// Writes the flag that isFirstReward reads, using the same level choice. Both calls must agree
    /// on levelUniqueID and on the active level, or the read will miss the write.
    /// </summary>
    public void saveFinished()
    {
        if (levelUniqueID)
        {
            PrefsKeysCombo.setComboFinished(comboID, true, Levels.Instance.getActiveLevel());
        }
        else
        {
            PrefsKeysCombo.setComboFinished(comboID, true);
        }
    }


    /// <summary>
    /// Reports one counted hit as combo progress. totalPointsCollected grows by the running sum,
    /// not by the hit: three hits of 10 give pointsCollected 10, 20 and 30, and
    /// totalPointsCollected 10, 30 and 60. completeCombo then adds that total to pointsReward.
    /// </summary>
    public void addPartialPoints(int points, string objectName, Color objectColor)
    {
        pointsCollected += points;
        totalPointsCollected += pointsCollected;

        string progressName = objectName;

        if (partialName != null && partialName != string.Empty)
        {
            progressName = partialName;
        }

        // objectName is sent as the hit name and progressName as the label. The current count and
        // requiredItems are sent along for the progress display.
        PointController.Instance.addComboPoints(points, pointsCollected, objectName, progressName, currentItems, requiredItems, partialColor, objectColor, playPartialSound);
    }


    /// <summary>
    /// Zeroes the streak counters. It is called on timeout through Invoke, by the gap check in
    /// objectHit and after completion. It leaves hasBeenCompleted and lastHitTime unchanged.
    /// </summary>
    public void ResetCombo()
    {
        pointsCollected = 0;
        totalPointsCollected = 0;
        currentItems = 0;
    }


    /// <summary>
    /// Grants rewardFirstTime and saves the finished flag the first time, otherwise grants
    /// rewardNextTime. Saving here is what makes later Start and onLevelSet calls treat the combo
    /// as finished.
    /// </summary>
    public void rewardPlayer()
    {
        if (isFirstReward())
        {
            GameplayResources.Instance.addReward(rewardFirstTime);
            saveFinished();
        }
        else
        {
            GameplayResources.Instance.addReward(rewardNextTime);
        }


    }

    /// <summary>
    /// Runs on each level-set event. Shaders are swapped when the combo is still unfinished in
    /// saved data, or on every event when swapOnce is false, so a finished combo with swapOnce set
    /// keeps its normal shaders.
    /// </summary>
    void onLevelSet()
    {
        StaticHelpers.Log("Combo.OnlevelSet ------------------------------------------------------------- !!!! ---------- " + transform.gameObject.name);
        if (swapShaderController != null)
        {
            if (isFirstReward() || !swapShaderController.swapOnce)
            {
                StaticHelpers.Log("Combo.OnlevelSet ------------------------------------------------------------- !!!! ---------- SWAP ALL " + transform.gameObject.name);
                swapShaderController.SwapAll();
            }
        }
    }

    /// <summary>
    /// Returns a Chinese display string for a fixed set of English combo names, and the input
    /// unchanged for anything else. Matching uses string.Equals, so it is exact and case-sensitive;
    /// any difference in case, spacing or punctuation falls through untranslated. Branches are
    /// checked top to bottom and the first match wins. Some distinct English keys map to the same
    /// text.
    /// </summary>
    private string ChinesizationComboName(string name)
    {
        if (name.Equals("lumberjack's toolset"))
        {
            name = "伐木工人的工具";
        }
        else if (name.Equals("someone's got an axe"))
        {
            name = "有人拿了把斧头";
        }
        else if (name.Equals("let's fix a tractor!"))
        {
            name = "让我们修一辆拖拉机吧!";
        }
        else if (name.Equals("barrel combo"))
        {
            name = "桶组合";
        }
        else if (name.Equals("box combo"))
        {
            name = "盒子组合";
        }
        else if (name.Equals("floppy bird feeders"))
        {
            name = "鸟供料器";
        }
        else if (name.Equals("calm waters?"))
        {
            name = "平静的水面";
        }
        else if (name.Equals("hey, i don't bite!"))
        {
            name = "嘿，我不咬人!";
        }
        else if (name.Equals("Running with the wolves!"))
        {
            name = "和狼一起奔跑!";
        }
        else if (name.Equals("let's roll!"))
        {
            name = "我们出发吧!";
        }
        else if (name.Equals("blue barrel combo"))
        {
            name = "蓝色桶组合";
        }
        else if (name.Equals("now that's axing questions"))
        {
            name = "这就是用斧砍的问题";
        }
        else if (name.Equals("cut it out!"))
        {
            name = "够了";
        }
        else if (name.Equals("fitting to roll with a pig"))
        {
            name = "和猪一起打滚很合适";
        }
        else if (name.Equals("true treehugger"))
        {
            name = "真正的环境保护狂";
        }
        else if (name.Equals("i can eat from the ground"))
        {
            name = "我可以在地上吃东西";
        }
        else if (name.Equals("let me reorganise this"))
        {
            name = "让我重新组织一下";
        }
        else if (name.Equals("lumber combo"))
        {
            name = "木材组合";
        }
        else if (name.Equals("we do not saw"))
        {
            name = "我们没有锯开";
        }
        else if (name.Equals("no lumbering along"))
        {
            name = "不再伐木";
        }
        else if (name.Equals("bad day for fishing!"))
        {
            name = "今天不适合钓鱼";
        }
        else if (name.Equals("Hey, don't you have some work to do!?"))
        {
            name = "嘿，难道你没有工作要做吗!?";
        }
        else if (name.Equals("no more fishing"))
        {
            name = "没有更多的钓鱼";
        }
        else if (name.Equals("knock on wood!"))
        {
            name = "敲木头";
        }
        else if (name.Equals("Don't mess with stags!"))
        {
            name = "不要惹雄鹿!";
        }
        else if (name.Equals("you mean i need to sit down?"))
        {
            name = "你是说我需要坐下来?";
        }
        else if (name.Equals("they look poisonous!"))
        {
            name = "他们看起来有毒!";
        }
        else if (name.Equals("lumber destroyer"))
        {
            name = "木材破坏者";
        }
        else if (name.Equals("sharp toys"))
        {
            name = "锋利的玩具";
        }
        else if (name.Equals("mega barrel combo"))
        {
            name = "大型筒组合";
        }
        else if (name.Equals("bottle destroyer"))
        {
            name = "瓶破坏者";
        }
        else if (name.Equals("is it santa?"))
        {
            name = "这是圣诞老人吗?";
        }
        else if (name.Equals("slow down!"))
        {
            name = "减速！";
        }
        else if (name.Equals("fall like sack of spuds"))
        {
            name = "像一袋土豆一样掉下去";
        }
        else if (name.Equals("i'm on a highway!"))
        {
            name = "我在高速公路上！";
        }
        else if (name.Equals("i really like corn"))
        {
            name = "我很喜欢玉米";
        }
        else if (name.Equals("do you want some pumpkin pie?"))
        {
            name = "你想要一些南瓜派吗?";
        }
        else if (name.Equals("flying saucers!"))
        {
            name = "飞碟！";
        }
        else if (name.Equals("hay baby"))
        {
            name = "干草婴儿";
        }
        else if (name.Equals("buzz buzz"))
        {
            name = "嗡嗡 嗡嗡";
        }
        else if (name.Equals("how did you get there?"))
        {
            name = "你是怎么到那儿的?";
        }
        else if (name.Equals("lunchtime is over!"))
        {
            name = "午餐时间已经结束！";
        }
        else if (name.Equals("hot wheels!"))
        {
            name = "风火轮！";
        }
        else if (name.Equals("pumpkin season!"))
        {
            name = "南瓜的季节！";
        }
        else if (name.Equals("no more land of milk and honey"))
        {
            name = "没有牛奶和蜂蜜的土地";
        }
        else if (name.Equals("those were useless anyway"))
        {
            name = "这些都没用";
        }
        else if (name.Equals("pumpkin chopper"))
        {
            name = "南瓜斧头";
        }
        else if (name.Equals("oil magnate"))
        {
            name = "石油大王";
        }
        else if (name.Equals("i'm buzzing for more!"))
        {
            name = "我还想要更多！";
        }
        else if (name.Equals("rolling in hay"))
        {
            name = "在干草中打滚";
        }
        else if (name.Equals("honey of a combo"))
        {
            name = "组合甜心";
        }
        else if (name.Equals("straws everywhere!"))
        {
            name = "稻草无处不在！";
        }
        else if (name.Equals("pyramid combo"))
        {
            name = "金字塔组合";
        }
        else if (name.Equals("i'm never getting tired"))
        {
            name = "我从不觉得累";
        }
        else if (name.Equals("so much for this event"))
        {
            name = "这次活动到此为止";
        }
        else if (name.Equals("mess on the backyard"))
        {
            name = "后院一团糟";
        }
        else if (name.Equals("hungry for more!"))
        {
            name = "渴望更多!";
        }
        else if (name.Equals("i mess with everything"))
        {
            name = "我把一切都搞砸了";
        }
        else if (name.Equals("oh, honey"))
        {
            name = "哦,亲爱的";
        }
        else if (name.Equals("metal junkie"))
        {
            name = "金属迷";
        }
        else if (name.Equals("farmer invited me to garden"))
        {
            name = "农夫邀请我去花园";
        }
        else if (name.Equals("boxes falling from the sky"))
        {
            name = "盒子从天而降";
        }
        else if (name.Equals("now that was sweet"))
        {
            name = "这是甜蜜的";
        }
        else if (name.Equals("holy cow!"))
        {
            name = "不会吧！";
        }
        else if (name.Equals("red lettuce combo"))
        {
            name = "红色生菜组合";
        }
        else if (name.Equals("automotive fan"))
        {
            name = "汽车风扇";
        }
        else if (name.Equals("it gets hot in here"))
        {
            name = "这里很热";
        }
        else if (name.Equals("palette combo"))
        {
            name = "面板组合";
        }
        else if (name.Equals("busy day on a farm"))
        {
            name = "农场里忙碌的一天";
        }
        else if (name.Equals("pimpin' with the pumpkins"))
        {
            name = "和南瓜一起玩";
        }
        else if (name.Equals("vegetables combo"))
        {
            name = "蔬菜组合";
        }
        else if (name.Equals("red lattice combo"))
        {
            name = "红色格子组合";
        }
        else if (name.Equals("it was my seat"))
        {
            name = "那是我的座位";
        }
        else if (name.Equals("is this halloween?"))
        {
            name = "这是万圣节吗?";
        }
        else if (name.Equals("i wasn't eating this anyway"))
        {
            name = "反正我也不吃这个";
        }
        else if (name.Equals("driver's nightmare"))
        {
            name = "司机的噩梦";
        }
        else if (name.Equals("playing with food"))
        {
            name = "玩食物";
        }
        else if (name.Equals("top of the ladder!"))
        {
            name = "梯子的顶端！";
        }
        else if (name.Equals("wheelbarrow collector"))
        {
            name = "手推车收集器";
        }
        else if (name.Equals("it's raining boxes today!"))
        {
            name = "今天下雨了！";
        }
        else if (name.Equals("as busy as a bee"))
        {
            name = "极忙碌";
        }
        else if (name.Equals("nope, no cat in these bags"))
        {
            name = "不，袋子里没有猫";
        }
        else if (name.Equals("careful with fire around!"))
        {
            name = "小心周围的火!";
        }
        else if (name.Equals("what do i have for breakfast now?"))
        {
            name = "我现在早餐吃什么?";
        }
        else if (name.Equals("box  combo"))
        {
            name = "盒子组合";
        }
        else if (name.Equals("short on supplies?"))
        {
            name = "缺乏物资?";
        }
        else if (name.Equals("smash them all!"))
        {
            name = "粉碎他们所有！";
        }
        else if (name.Equals("don't box me in!"))
        {
            name = "别把我关起来！";
        }
        else if (name.Equals("feed your animal!"))
        {
            name = "喂你的动物！";
        }
        else if (name.Equals("let's make a salad!"))
        {
            name = "让我们做沙拉吧！";
        }
        else if (name.Equals("green lettuce combo"))
        {
            name = "绿色的生菜组合";
        }
        else if (name.Equals("garage combo"))
        {
            name = "车库组合";
        }
        else if (name.Equals("shed combo"))
        {
            name = "棚屋组合";
        }
        else if (name.Equals("barrel valley"))
        {
            name = "桶谷";
        }
        else if (name.Equals("not crying over spilled milk"))
        {
            name = "不要为打翻的牛奶哭泣";
        }
        else if (name.Equals("the catcher in the rye"))
        {
            name = "麦田里的守望者";
        }
        else if (name.Equals("a true vegetarian"))
        {
            name = "一个真正的素食者";
        }
        else if (name.Equals("who will guard the crops now?"))
        {
            name = "现在谁来看守庄稼?";
        }
        else if (name.Equals("green lattice combo"))
        {
            name = "绿色格子组合";
        }
        else if (name.Equals("hen hunter"))
        {
            name = "母鸡猎人";
        }
        else if (name.Equals("towers of tires"))
        {
            name = "轮胎塔";
        }
        else if (name.Equals("good job shepherd!"))
        {
            name = "好牧人!";
        }
        else if (name.Equals("is this santa?"))
        {
            name = "这是圣诞老人吗?";
        }
        else if (name.Equals("looks like a fruitful harvest"))
        {
            name = "看来要丰收了";
        }
        else if (name.Equals("freshly harvested"))
        {
            name = "刚割的";
        }
        else if (name.Equals("we don't scare animals off anymore"))
        {
            name = "我们不再把动物吓跑了";
        }
        else if (name.Equals("bon appetit!"))
        {
            name = "好胃口！";
        }
        else if (name.Equals("box fortress"))
        {
            name = "盒子的堡垒";
        }
        else if (name.Equals("main dish is served!"))
        {
            name = "主菜上桌了！";
        }
        else if (name.Equals("watchers of the corn"))
        {
            name = "玉米守望者";
        }
        else if (name.Equals("red is my colour"))
        {
            name = "红色是我的颜色";
        }
        else if (name.Equals("garden terror!"))
        {
            name = "恐怖的花园！";
        }
        else if (name.Equals("let's make some popcorn!"))
        {
            name = "让我们做些爆米花吧！";
        }
        else if (name.Equals("scrap combo"))
        {
            name = "取消组合";
        }
        else if (name.Equals("hungry for corn"))
        {
            name = "渴望玉米";
        }
        else if (name.Equals("a sweet deal"))
        {
            name = "一个甜蜜的交易";
        }
        else if (name.Equals("not scared by sticks"))
        {
            name = "不怕棍子";
        }
        else if (name.Equals("smells like food"))
        {
            name = "食物的味道";
        }
        else if (name.Equals("can of corn!"))
        {
            name = "玉米罐！";
        }
        else if (name.Equals("not something a pig can eat"))
        {
            name = "不是猪能吃的东西";
        }
        else if (name.Equals("i'm blue da ba de da ba di"))
        {
            name = "我是蓝色";
        }
        else if (name.Equals("corn cobs hunter"))
        {
            name = "玉米穗轴猎人";
        }
        else if (name.Equals("haydiving"))
        {
            name = "水中草";
        }
        else if (name.Equals("bagful of corn"))
        {
            name = "满口袋的玉米";
        }
        else if (name.Equals("escaping pumpkins!"))
        {
            name = "逃离南瓜！";
        }
        else if (name.Equals("fell out of the blue"))
        {
            name = "出乎意料";
        }
        else if (name.Equals("food smasher"))
        {
            name = "食物加速器";
        }
        else if (name.Equals("what is long, white and all around the floor?"))
        {
            name = "什么东西又长又白，满地都是?";
        }
        else if (name.Equals("useless rubbish!"))
        {
            name = "无用的垃圾！";
        }
        else if (name.Equals("they fall from the roof!"))
        {
            name = "他们从屋顶上掉下来！";
        }
        else if (name.Equals("speeding swine!"))
        {
            name = "超速的猪！";
        }
        else if (name.Equals("fine cargo"))
        {
            name = "好货";
        }
        else if (name.Equals("easy to blast!"))
        {
            name = "容易爆炸！";
        }
        else if (name.Equals("short on supplies!"))
        {
            name = "缺乏物资！";
        }
        else if (name.Equals("these are for large wheels"))
        {
            name = "这些是大轮子的";
        }
        else if (name.Equals("tools combo"))
        {
            name = "工具组合";
        }
        else if (name.Equals("this is my cup of tea!"))
        {
            name = "这是我的一杯茶！";
        }
        else if (name.Equals("scrap-metal cleaning"))
        {
            name = "清洗废金属";
        }
        else if (name.Equals("some more barrels to crush"))
        {
            name = "再来几桶碾碎";
        }
        else if (name.Equals("nice smell"))
        {
            name = "香味";
        }
        else if (name.Equals("coffee time"))
        {
            name = "休息时间";
        }
        else if (name.Equals("i'm digging it!"))
        {
            name = "我挖!";
        }
        else if (name.Equals("pile of wood"))
        {
            name = "一堆木头";
        }
        else if (name.Equals("true vegetarian"))
        {
            name = "真正的素食者";
        }
        else if (name.Equals("old wheels"))
        {
            name = "旧轮子";
        }
        else if (name.Equals("farmer's paradise"))
        {
            name = "农民的天堂";
        }
        else if (name.Equals("bag combo"))
        {
            name = "袋组合";
        }
        else if (name.Equals("playing with fire"))
        {
            name = "玩火";
        }
        else if (name.Equals("old and rusty"))
        {
            name = "陈旧而生锈";
        }
        else if (name.Equals("shouldn't they be in a forest?"))
        {
            name = "它们不是应该在森林里吗?";
        }
        else if (name.Equals("problem solved!"))
        {
            name = "问题解决了！";
        }
        else if (name.Equals("finest crops"))
        {
            name = "最好的作物";
        }
        else if (name.Equals("more boxes!"))
        {
            name = "更多的盒子！";
        }
        else if (name.Equals("tireless"))
        {
            name = "不知疲倦的";
        }
        else if (name.Equals("what's inside these boxes?"))
        {
            name = "这些盒子里是什么?";
        }
        else if (name.Equals("they were on my way"))
        {
            name = "他们在我的路上";
        }
        else if (name.Equals("offlogging"))
        {
            name = "卸载";
        }
        else if (name.Equals("all sorts of oil"))
        {
            name = "各种油";
        }
        else if (name.Equals("end of this party!"))
        {
            name = "派对结束!";
        }
        else if (name.Equals("palette smasher"))
        {
            name = "木板加速器";
        }
        else if (name.Equals("chair smasher"))
        {
            name = "椅子加速器";
        }
        else if (name.Equals("fuel burn!"))
        {
            name = "燃料燃烧！";
        }
        else if (name.Equals("milk addict"))
        {
            name = "牛奶成瘾者";
        }
        else if (name.Equals("delicious milk"))
        {
            name = "美味的牛奶";
        }
        else if (name.Equals("not exactly car wheels"))
        {
            name = "不完全是车轮";
        }
        else if (name.Equals("fill it up!"))
        {
            name = "加满油！";
        }
        else if (name.Equals("no tears over spilled milk"))
        {
            name = "不要为打翻的牛奶流泪";
        }
        else if (name.Equals("very old barrels"))
        {
            name = "非常古老的桶";
        }
        else if (name.Equals("more strange boxes"))
        {
            name = "更奇怪的盒子";
        }
        else if (name.Equals("true lumberjack"))
        {
            name = "真正的伐木工人";
        }
        else if (name.Equals("party over!"))
        {
            name = "聚会结束了!";
        }
        else if (name.Equals("jamming in here"))
        {
            name = "在这里干扰";
        }
        else if (name.Equals("looks like you're done with eating"))
        {
            name = "看起来你已经吃饱了";
        }
        else if (name.Equals("got a flat tire?"))
        {
            name = "轮胎没气了?";
        }
        else if (name.Equals("drink milk!"))
        {
            name = "喝牛奶！";
        }
        else if (name.Equals("drink milk"))
        {
            name = "喝牛奶";
        }
        else if (name.Equals("what a mess!"))
        {
            name = "真是一团糟！";
        }
        else if (name.Equals("gimme fuel!"))
        {
            name = "给我的燃料！";
        }
        else if (name.Equals("you need cookies to milk"))
        {
            name = "你需要饼干来挤牛奶";
        }
        else if (name.Equals("junk tower combo"))
        {
            name = "垃圾塔组合";
        }
        else if (name.Equals("energizing!"))
        {
            name = "提神";
        }
        else if (name.Equals("milk is cool!"))
        {
            name = "牛奶很酷!";
        }
        else if (name.Equals("garbage collector"))
        {
            name = "清洁工";
        }
        else if (name.Equals("that's how i roll"))
        {
            name = "我就这样";
        }
        else if (name.Equals("junks again"))
        {
            name = "又是垃圾";
        }
        else if (name.Equals("table destroyer"))
        {
            name = "桌子破坏者";
        }
        else if (name.Equals("rocking!"))
        {
            name = "摇摆！";
        }
        else if (name.Equals("lunch is finished"))
        {
            name = "午餐结束";
        }
        else if (name.Equals("barell destroyer!"))
        {
            name = "巴雷尔破坏者！";
        }
        else if (name.Equals("useless!"))
        {
            name = "无用的！";
        }
        else if (name.Equals("eww, sticky!"))
        {
            name = "恶,粘！";
        }
        else if (name.Equals("oh no! scraps!"))
        {
            name = "噢,不!碎片！";
        }
        else if (name.Equals("they should be in shed"))
        {
            name = "他们应该在棚子里";
        }
        else if (name.Equals("barrel tower combo"))
        {
            name = "塔筒组合";
        }
        else if (name.Equals("trash barrels"))
        {
            name = "垃圾桶";
        }
        else if (name.Equals("roll a barrel over here"))
        {
            name = "把桶滚过来";
        }
        else if (name.Equals("handy toolset"))
        {
            name = "方便的工具";
        }
        else if (name.Equals("tires, tires everywhere"))
        {
            name = "轮胎,轮胎无处不在";
        }
        else if (name.Equals("empty barrels"))
        {
            name = "空桶";
        }
        else if (name.Equals("throwing wood into fire"))
        {
            name = "把木头扔进火里";
        }
        else if (name.Equals("fresh from the grill"))
        {
            name = "刚从烤架上拿下来";
        }
        else if (name.Equals("fully rusted"))
        {
            name = "完全生锈的";
        }
        else if (name.Equals("wooden barrels combo"))
        {
            name = "木制桶组合";
        }
        else if (name.Equals("big boxes combo"))
        {
            name = "大箱子组合";
        }
        else if (name.Equals("woodchopper"))
        {
            name = "伐木者";
        }
        else if (name.Equals("nitro combo"))
        {
            name = "硝基组合";
        }
        else if (name.Equals("getting dirty"))
        {
            name = "越来越脏";
        }
        else if (name.Equals("wooden table combo"))
        {
            name = "木桌组合";
        }
        else if (name.Equals("rocking these chairs"))
        {
            name = "摇晃这些椅子";
        }
        else if (name.Equals("these tires need more air"))
        {
            name = "这些轮胎需要更多的空气";
        }
        else if (name.Equals("barrel destroyer!"))
        {
            name = "桶破坏者!";
        }
        else if (name.Equals("let's grill!"))
        {
            name = "我们烧烤吧!";
        }
        else if (name.Equals("land of milk and honey"))
        {
            name = "肥沃而丰裕的土地";
        }
        else if (name.Equals("gardener's toolset"))
        {
            name = "园丁的工具";
        }
        else if (name.Equals("grill combo"))
        {
            name = "烧烤组合";
        }
        else if (name.Equals("lunch time!"))
        {
            name = "午饭时间！";
        }
        else if (name.Equals("scrap destroyer"))
        {
            name = "碎片破坏者";
        }
        else if (name.Equals("i don't see a stagecoach here"))
        {
            name = "我没看到公共马车";
        }
        else if (name.Equals("throw them away!"))
        {
            name = "把他们扔掉";
        }
        else if (name.Equals("they should be in a shed"))
        {
            name = "他们应该在一个棚子里";
        }
        else if (name.Equals("someone should clean it up"))
        {
            name = "应该有人来打扫";
        }
        else if (name.Equals("mess junkie"))
        {
            name = "瘾君子";
        }
        else if (name.Equals("heavy boxes"))
        {
            name = "沉重的箱子";
        }
        else if (name.Equals("palette destroyer"))
        {
            name = "木板破坏者";
        }
        else if (name.Equals("i found boxes!"))
        {
            name = "我发现箱子!";
        }
        else if (name.Equals("party time!"))
        {
            name = "派对时光！";
        }
        else if (name.Equals("barrels full of oil"))
        {
            name = "装满油的桶";
        }
        else if (name.Equals("vroom!"))
        {
            name = "呜隆隆";
        }
        else if (name.Equals("scattered wood"))
        {
            name = "分散的木头";
        }
        else if (name.Equals("can I get corn flakes, too?"))
        {
            name = "我也能买到玉米片吗?";
        }
        else if (name.Equals("yummy milk!"))
        {
            name = "美味的牛奶!";
        }
        else if (name.Equals("noone seems to use them anymore"))
        {
            name = "似乎没有人再使用它们了";
        }
        else if (name.Equals("someone should clean this up"))
        {
            name = "应该有人来清理一下";
        }

        // A name that matched no branch is returned exactly as it was passed in.
        return name;
    }

}

/// <summary>
/// Serializable so receiver and method pairs can be set in the Unity inspector through
/// Combo.additionalReceiverData.
/// </summary>
[System.Serializable]
public class ComboReceiverData
{
    public GameObject receiver;
    /// <summary>
    /// Name of the method sent to receiver. A null or empty value disables the entry.
    /// </summary>
    public string method;
}
