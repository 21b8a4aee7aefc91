/*
 * Awards points once per physics object when it is knocked away from where it started, and plays
 * rate-limited impact sounds. Any collision enter or exit starts a half-second poll that compares
 * the current position with the start position. Once the squared distance passes the threshold,
 * sendPointsInfo sends the points to a Combo on the parent or grandparent, or to PointController
 * if none is found, and the poll stops. The addedPoints flag keeps later collisions from awarding
 * again. Display names are mapped through two fixed lookup tables before being sent.
 */
using UnityEngine;

public class Points : MonoBehaviour {

	public enum materialType {Book,Metal,Wood,Ceramic,Plastic,Glass,Paper,Organic,Electronic,BalloonPop};
	
	public int PointsForMess = 1;
	public float messDistance = 0.1f;	//meters
	/// <summary>
	/// Squared form of messDistance, recomputed in Awake, so the poll can compare squared lengths
	/// without a square root; 0.1 m gives 0.01.
	/// </summary>
	protected float messDistanceSqr = 0.01f;
	
	public float timeBetweenSounds = 0.2f;
	public float maxVolumeSpeed = 5;	//meters per second
	
	public Color color = Color.white;
	
	/// <summary>
	/// Set once points are sent. It is shared with subclasses to stop further awards and polling.
	/// </summary>
	protected bool addedPoints = false;
	
	public materialType soundOnCollision = materialType.Book;
	
	/// <summary>
	/// Shared capping key passed with every collision and crash sound.
	/// </summary>
	public static string soundCappedID = "RigidbodySounds";

	public bool displayGrandparent = false;
	
	public string displayName = string.Empty;
	
	protected Vector3 startPosition;
	protected Transform _transform;
	
	protected float last_time;
	
	private Combo combo;
	
	void OnCollisionEnter( Collision col ) {
		if(GameState.Instance.initializedScene) {
			
			if(!addedPoints) {
				StartCheck();
			}
			// The squared relative speed is capped at maxVolumeSpeed, so the ratio passed as
			// volume is at most 1. A squared speed of 2 with the default of 5 gives 0.4.
			float velo = col.relativeVelocity.sqrMagnitude;
			if(velo>maxVolumeSpeed)
				velo = maxVolumeSpeed;
			tryToPlaySound(velo/maxVolumeSpeed);
		}

	}
	
	void OnCollisionExit( Collision col ) {
		if(GameState.Instance.initializedScene) {
			if(!addedPoints) {
				StartCheck();
			}
		}
	}
	
	protected void tryToPlaySound (float vol){
		// Drops any sound that comes within timeBetweenSounds of the previous one.
		if (Time.time > last_time + timeBetweenSounds) {
			last_time = Time.time;
			playSound(vol);	
		}
	}
	
	public void Awake() {
		refreshParent();
		
		addedPoints = false;
		messDistanceSqr = messDistance * messDistance;
		// Backdating by two seconds lets the first impact play its sound at once with the default
		// spacing.
		last_time = Time.time - 2;
		_transform = transform;
		startPosition = _transform.position;
		
		// Runs the parent lookup again after a random 0.1 to 1.1 seconds, which picks up a Combo
		// parent set after Awake.
		Invoke("refreshParent", Random.value + 0.1f);
		
		displayName = Chinesization(displayName);
	}
	
	/// <summary>
	/// Looks only one and two levels up. A Combo higher in the hierarchy is not found, so points go
	/// to PointController.
	/// </summary>
	private void refreshParent() {
		Transform t = transform.parent;
		
		if(t != null) {
			combo = t.GetComponent<Combo>();
			
			if(combo == null) {
				t = t.parent;
				
				if(t != null) {
					combo = t.GetComponent<Combo>();	
				}
			}
		}
	}
	
	/// <summary>
	/// Rebases the start position for objects moved after Awake, so that move is not counted as
	/// mess.
	/// </summary>
	public void correctStartPosition() {
		startPosition = _transform.position;
	}
	
	private void StartCheck() {
		// Each call schedules another repeating poll after a random delay of up to 0.1 s,
		// spreading out the checks of many objects. CancelInvoke by name stops all of them, so any
		// extra schedules end together.
		InvokeRepeating("checkMess", Random.Range(0.0f, 0.1f), 0.5f);
	}
	
	private void checkMess() {
		if((startPosition - _transform.position).sqrMagnitude > messDistanceSqr) {			
			sendPointsInfo();
			CancelInvoke("checkMess");
		}
	}
	
	/// <summary>
	/// Sets the flag before dispatching, so each object scores once however many paths call this.
	/// </summary>
	public void sendPointsInfo() {
		if(addedPoints)
			return;
		
		string n = displayName;
		// Without a display name, the object's own name is mapped instead; names containing
		// "(Clone)" come back empty.
		if(n == null || n == string.Empty) {
			n = ChinesizationGameName(_transform.name);
		}
		
		addedPoints = true;
		if(combo != null) {
			combo.objectHit(PointsForMess, n, color);	
		} else {
			if(PointController.Instance!=null) {
				PointController.Instance.addPoints(PointsForMess, n, color);
			}
		}
	}
	
	public void playSound(float vol) {
		// The sound is picked by the material's enum name. Updating last_time here also holds off
		// rate-limited sounds after direct calls.
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundOnCollision.ToString()), soundCappedID, SoundManager.GetVolumeSFX() * vol, SoundManager.GetPitchSFX(), _transform.position);
		last_time = Time.time;
	}
	
	public void playSoundVelocity(float velo) {
		
		// Volume is linear and clamped to 0..1, so a speed of 10 with the default of 5 plays at
		// full volume.
		float vol = velo/maxVolumeSpeed;
		if(vol > 1.0f) {
			vol = 1.0f;	
		} else if(vol < 0.0f) {
			vol = 0;	
		}
		
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundOnCollision.ToString()), soundCappedID, SoundManager.GetVolumeSFX() * vol, SoundManager.GetPitchSFX(), _transform.position);
		last_time = Time.time;
		
	}
	
	/// <summary>
	/// Matching is exact and case-sensitive, so "Box" and "box" map separately. A name with no
	/// match is returned unchanged.
	/// </summary>
	private string Chinesization(string name) {
		
		if (name.Equals("box")) {
			name = "箱子";
		} else if(name.Equals("barrel")) {
			name = "桶";
		} else if(name.Equals("wood stand")) {
			name = "站立的木头";
		} else if(name.Equals("table saw")) {
			name = "桌锯";
		} else if(name.Equals("cutting disc")) {
			name = "切割片";
		} else if(name.Equals("small bench")) {
			name = "小板凳";
		} else if(name.Equals("halved log")) {
			name = "减半原木";
		} else if(name.Equals("mushroom")) {
			name = "蘑菇";
		} else if(name.Equals("palette")) {
			name = "板子";
		} else if(name.Equals("log")) {
			name = "原木";
		} else if(name.Equals("chainsaw")) {
			name = "电锯";
		} else if(name.Equals("bird feeder")) {
			name = "喂鸟器";
		} else if(name.Equals("wooden bench")) {
			name = "板凳";
		} else if(name.Equals("fisherman's boat")) {
			name = "渔夫的船";
		} else if(name.Equals("straw")) {
			name = "稻草";
		} else if(name.Equals("metal barrel")) {
			name = "铁皮桶";
		} else if(name.Equals("cup")) {
			name = "杯子";
		} else if(name.Equals("woodaxe")) {
			name = "伐木斧";
		} else if(name.Equals("pasture")) {
			name = "草地";
		} else if(name.Equals("lumber")) {
			name = "木料";
		} else if(name.Equals("fishing rod")) {
			name = "钓鱼竿";
		} else if(name.Equals("saw")) {
			name = "锯";
		} else if(name.Equals("oar")) {
			name = "桨";
		} else if(name.Equals("barrow")) {
			name = "手推车";
		} else if(name.Equals("table")) {
			name = "桌子";			
		} else if(name.Equals("fish")) {
			name = "鱼";
		} else if(name.Equals("bucket")) {
			name = "水桶";		
		} else if(name.Equals("privy")) {
			name = "厕所";		
		} else if(name.Equals("lavender honey")) {
			name = "薰衣草蜂蜜";		
		} else if(name.Equals("hen captured")) {
			name = "母鸡";		
		} else if(name.Equals("green lettuce")) {
			name = "生菜";		
		} else if(name.Equals("milk bottle")) {
			name = "奶瓶";		
		} else if(name.Equals("coriander honey")) {
			name = "香菜蜂蜜";		
		} else if(name.Equals("ladder")) {
			name = "梯子";		
		} else if(name.Equals("wooden wheel")) {
			name = "木轮";		
		} else if(name.Equals("small pumpkin")) {
			name = "小南瓜";		
		} else if(name.Equals("tire")) {
			name = "轮胎";		
		} else if(name.Equals("natural honey")) {
			name = "天然蜂蜜";		
		} else if(name.Equals("corn cob")) {
			name = "玉米";		
		} else if(name.Equals("bean bag")) {
			name = "豆包";		
		} else if(name.Equals("Plate")) {
			name = "盘子";		
		} else if(name.Equals("white flower honey")) {
			name = "白色花蜂蜜";		
		} else if(name.Equals("red lettuce")) {
			name = "红色的生菜";		
		} else if(name.Equals("yellow beehive")) {
			name = "黄蜂巢";		
		} else if(name.Equals("scrap")) {
			name = "碎片";		
		} else if(name.Equals("wooden table")) {
			name = "木制的桌子";		
		} else if(name.Equals("shovel")) {
			name = "铁铲";		
		} else if(name.Equals("big pumpkin")) {
			name = "大南瓜";		
		} else if(name.Equals("pitchfork")) {
			name = "干草叉";		
		} else if(name.Equals("glass")) {
			name = "玻璃";		
		} else if(name.Equals("rake")) {
			name = "耙子";		
		} else if(name.Equals("blue beehive")) {
			name = "蓝色的蜂巢";		
		} else if(name.Equals("scarecrow")) {
			name = "稻草人";		
		} else if(name.Equals("corn bag")) {
			name = "玉米袋";		
		} else if(name.Equals("red beehive")) {
			name = "红色的蜂巢";		
		} else if(name.Equals("trough")) {
			name = "水槽";		
		} else if(name.Equals("potato bag")) {
			name = "马铃薯袋";
		}	else if(name.Equals("pumkin")) {
			name = "南瓜";
		}
		
		// 2ND PART
		else if(name.Equals("Box")) {
			name = "盒子";
		} else if(name.Equals("pumpkin")) {
			name = "南瓜";
		} else if(name.Equals("cauliflower")) {
			name = "花椰菜";
		} else if(name.Equals("tractor tire")) {
			name = "拖拉机轮胎";
		} else if(name.Equals("sheep captured")) {
			name = "抓住羊";
		} else if(name.Equals("computer screen")) {
			name = "电脑屏幕";
		} else if(name.Equals("wine")) {
			name = "酒";
		} else if(name.Equals("handsaw")) {
			name = "手锯";
		} else if(name.Equals("toilet paper")) {
			name = "卫生纸";
		} else if(name.Equals("chair")) {
			name = "椅子";
		} else if(name.Equals("office chair")) {
			name = "办公椅";
		} else if(name.Equals("keyboard")) {
			name = "键盘";
		} else if(name.Equals("office table")) {
			name = "办公桌";
		} else if(name.Equals("canister")) {
			name = "小罐";
		} else if(name.Equals("metal part")) {
			name = "金属零件";
		} else if(name.Equals("old barrel")) {
			name = "旧桶";
		} else if(name.Equals("Beer")) {
			name = "啤酒";
		} else if(name.Equals("rusty pipe")) {
			name = "生锈的管道";
		} else if(name.Equals("mailbox")) {
			name = "邮筒";
		} else if(name.Equals("rocking chair")) {
			name = "摇椅";
		} else if(name.Equals("junkbox")) {
			name = "废料箱";
		} else if(name.Equals("water")) {
			name = "水";
		} else if(name.Equals("rusty car door")) {
			name = "生锈的车门";
		} else if(name.Equals("road sign")) {
			name = "路标";
		} else if(name.Equals("servomotor")) {
			name = "继动器";
		} else if(name.Equals("car part")) {
			name = "汽车零件";
		} else if(name.Equals("parking sign")) {
			name = "停车标志";
		} else if(name.Equals("large scrap")) {
			name = "大废料";
		}


		// Applies after the table, so any name still containing "tire", such as one with extra
		// words, gets that part replaced.
		if(name.Contains("tire")) {
			name = name.Replace("tire", "轮胎");
		}
		
		return name;
	}
	
	private string ChinesizationGameName(string name) {
		if(name.Equals("wheel")) {
			name = "车轮";
		} else if(name.Equals("table")) {
			name = "桌子";
		} else if(name.Equals("sausage")) {
			name = "腊肠";
		} else if(name.Equals("junkbox")) {
			name = "废料箱";
		} else if(name.Equals("steak")) {
			name = "牛排";
		} else if(name.Equals("siekiera2")) {
			name = "表演者";
		} else if(name.Equals("chair")) {
			name = "椅子";
		} else if(name.Equals("paleta1")) {
			name = "前腿";
		} else if(name.Equals("pilareczna")) {
			name = "皮拉尔";
		} else if(name.Equals("pilamojatwoja")) {
			name = "比拉莫";
		}

		if(name.Contains("(Clone)")) {
			name = "";	
		}
		
		return name;
	}
	
}
