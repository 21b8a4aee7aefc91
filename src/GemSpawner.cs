/*
 * On start, rolls once to spawn zero to three gem copies at distinct spawn points, and removes
 * each used point from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemSpawner : MonoBehaviour {

	public Object gemObject;
	public List<Transform> spawnPoints;
	public float spawnProbability = 0.8f;
	public float spawn2Probability = 0.17f;
	public float spawn3Probability = 0.05f;

	void Start () {
		float randomChance = Random.value;

		int gemsToSpawn = 0;
		// One roll is checked against thresholds from the smallest up: with the defaults, 0.1 is
		// above 0.05 but below 0.17, giving two gems, and 0.9 gives none.
		if (randomChance < spawn3Probability) {
			gemsToSpawn = 3;
		}else if (randomChance < spawn2Probability) {
			gemsToSpawn = 2;
		}else if (randomChance < spawnProbability) {
			gemsToSpawn = 1;
		}

		// In this level the saved gem count limits spawning: above 20 nothing spawns, from 9 to 20
		// one gem spawns only when 4 * roll < spawnProbability (roll under 0.2 by default), and
		// below 9 the normal roll stands.
		if (Application.loadedLevelName == "GoatMapFree") {
			int gemsCount = PlayerPrefs.GetInt ("GEMS", 100);
			if (gemsCount > 20) {
				return;
			} else if (gemsCount >= 9) {
				if (4 * randomChance < spawnProbability) {
					gemsToSpawn = 1;
				} else {
					return;
				}
			}
		}
		if (gemsToSpawn == 0) return;

		while (gemsToSpawn > 0 && spawnPoints.Count > 0) {
			if (spawnPoints.Count > gemsToSpawn) {
				int spawnPointIndex = Random.Range (0, spawnPoints.Count);
				spawnGemInPosition (spawnPoints [spawnPointIndex].position);
				spawnPoints.RemoveAt (spawnPointIndex);
				gemsToSpawn--;
			}else {

				spawnGemInPosition (spawnPoints [0].position);
				spawnPoints.RemoveAt (0);
				gemsToSpawn--;
			}
		}
	}

	void spawnGemInPosition(Vector3 gemPosition)
	{
		GameObject gemGO = Instantiate (gemObject) as GameObject;
		gemGO.transform.position = gemPosition;
	}
}
