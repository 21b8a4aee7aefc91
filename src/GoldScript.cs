/*
 * Gold pickup: when a player-layer collider enters its trigger, it adds the amount set by its
 * GoldValue, plays the gold sound at the world origin, tells a RandomSpawner on its parent, and
 * destroys itself.
 */
using UnityEngine;

public class GoldScript : MonoBehaviour {
	public enum GoldValue {
		value10,
		value20,
		value50,
		value100
	}
	
	public GoldValue value;
	
	void Start () {
	}
	
	public void addGold()
	{
		int goldAmount = 0;
		// Maps each declared member to its amount; for example, value50 adds 50. The switch covers
		// all four members, so 0 is passed only for an undeclared value.
		switch (value) {
		case GoldValue.value10:goldAmount = 10;break;
		case GoldValue.value20:goldAmount = 20;break;
		case GoldValue.value50:goldAmount = 50;break;
		case GoldValue.value100:goldAmount = 100;break;
		}
		
		GameplayResources.Instance.addGold (goldAmount);
		
		SoundManager.PlayCappedSFX(GAMESounds.goldSound ,GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX,  SoundManager.Instance.pitchSFX, new Vector3());
	}
	
	void collectCoin()
	{
		addGold ();
		
		// Add used count to random spawner.
		Transform parent = transform.parent;
		if(parent != null){
			RandomSpawner randomSpawner = parent.gameObject.GetComponent<RandomSpawner>();
			if(randomSpawner){
				randomSpawner.addUsedCount(1);
			}
		}
		
		Destroy (gameObject);
	}
	
	void OnTriggerEnter(Collider col) {
		if (((1 << col.gameObject.layer) & GameplayResources.Instance.playerLayer.value) != 0) {
			collectCoin();
		}
	}
}
