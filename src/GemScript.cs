/*
 * Adds gemValue gems when a player-layer collider enters its trigger, tells a RandomSpawner on the
 * parent that one item was used, and destroys itself.
 */
using UnityEngine;

public class GemScript : MonoBehaviour {

	public int gemValue = 1;

	public void addGems()
	{
		GameplayResources.Instance.addGems (gemValue);
	}

	void collectGem()
	{
		addGems ();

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
			collectGem();
		}
	}
}
