/*
 * Keeps the list of playable characters on a persistent singleton object and moves each
 * character's stored parameters to and from PrefsKeys. In Awake, each component scales every
 * character's run speed and replaces known English display names with Chinese ones. The load and
 * save methods work by index and check it against the list before use.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCharacters : MonoBehaviour {
	
	private static MainCharacters instance;
	public List<CharacterData> characters;
	void Awake(){
		// When the list is null or empty, nothing is scaled or renamed.
		if(characters==null||characters.Count<1){
			return;
		}
		
		for (int i=0;i<characters.Count;i++)
		{
			// Example: a RUN_SPEED of 10 becomes 8. This runs on every Awake of a component that
			// has a non-empty list.
			characters[i].stats.RUN_SPEED *= 0.8f;
		}
		
		ShowAllChatactersName();
	}
	
	public static MainCharacters Instance {
		get 
		{
			// Lazy lookup. It reuses an object named MainCharactersSingleton if the scene has one,
			// adding the component if that object lacks it; otherwise it creates the object.
			// Either way the object is marked DontDestroyOnLoad so it survives scene loads.
			if (instance == null) 
			{
				GameObject MainCharactersSingleton = GameObject.Find("MainCharactersSingleton");
				if (MainCharactersSingleton != null) 
				{
					DontDestroyOnLoad(MainCharactersSingleton);
					instance = MainCharactersSingleton.GetComponent<MainCharacters> ();
					if (instance == null)
					{
						instance = MainCharactersSingleton.AddComponent<MainCharacters> ();
					}
				} 
				else 
				{
					MainCharactersSingleton = new GameObject ("MainCharactersSingleton");
					DontDestroyOnLoad (MainCharactersSingleton);
					instance = MainCharactersSingleton.AddComponent<MainCharacters> ();
				}
			}
			
			return instance;
		}
	}
	
	public void loadCharacterFromPrefs(int number){
		// Valid indexes run from 0 to Count - 1. With 5 characters, an index of 5 or -1 logs an
		// error and leaves all data untouched.
		if(number >= this.characters.Count || number < 0) {
			Debug.LogError("MainCharacters.loadCharacterFromPrefs : index is out of range");
			return;
		}						
		// Replaces this character's prefsParams with what PrefsKeys stores for the Character type
		// at this index.
		this.characters[number].prefsParams = PrefsKeys.getStuffParams(PrefsKeys.StuffType.Character, number);
	}
	
	public void loadDataFromPrefs(){
		int count = this.characters.Count;
		for(int i = 0; i < count; i++)
			loadCharacterFromPrefs(i);
	}
	
	public void saveCharacters(){
		for (int i = 0, count = characters.Count; i < count; i++) {
			saveCharacterPrefs(i);
		}
	}
	
	public void saveCharacterPrefs(int number){
		if(number >= this.characters.Count || number < 0) {
			Debug.LogError("Character.saves : index is out of range");
			return;
		}

		// Writes this character's prefsParams through PrefsKeys. The index check mirrors the one
		// in loadCharacterFromPrefs.
		PrefsKeys.saveStuff(this.characters[number].prefsParams);
	}
	
	//--------Chinesization
	private void ShowAllChatactersName()
	{
		for (int i=0;i<characters.Count;i++)
		{
			characters[i].displayName = ChinesiationPigName(characters[i].displayName);
		}
	}
	
	/// <summary>
	/// The checks are separate ifs rather than else-ifs, but each replacement is Chinese text that
	/// matches no later English check, so at most one substitution happens. Unknown names come back
	/// unchanged, and a null name would throw on Equals.
	/// </summary>
	private string ChinesiationPigName(string pigname)
	{
		if (pigname.Equals ("Piglet")) {
			pigname = "小猪";
				} 
		if (pigname.Equals ("Spot")) {
			pigname = "斑点猪";
				} 
		if (pigname.Equals ("Mini")) {
			pigname = "迷你猪";
				} 
	    if (pigname.Equals ("Gold Pig")) {
			pigname = "金猪";
				} 
		if (pigname.Equals ("Joker")) {
			pigname = "小丑猪";
					} 
		if (pigname.Equals ("Yorkshire")) {
			pigname = "约克夏猪";
					} 
		if (pigname.Equals ("Boar")) {
			pigname = "公猪";
					} 
		if (pigname.Equals ("Dalmatian")) {
			pigname = "达尔马提亚猪";
					} 
		if (pigname.Equals ("Gem Pig")) {
			pigname = "宝石猪";
					} 
		if (pigname.Equals ("Hitpig")) {
			pigname = "跑猪";
					} 
		if (pigname.Equals ("Mr Blue")) {
			pigname = "蓝色猪";
					} 
		if (pigname.Equals ("Moneybox")) {
			pigname = "存钱罐猪";
					} 
		if (pigname.Equals ("Feral Pig")) {
			pigname = "野生猪";
					} 
		if (pigname.Equals ("Camouflage")) {
			pigname = "迷彩猪";
					} 
		if (pigname.Equals ("Hogzilla")) {
			pigname = "野猪";
					} 
		if (pigname.Equals ("Pony")) {
			pigname = "小矮猪";
					} 
		if (pigname.Equals ("White Pig")) {
			pigname = "白猪";
					} 
		if (pigname.Equals ("Ninja")) {
			pigname = "武士猪";
					} 
		return pigname;
	}	
}
