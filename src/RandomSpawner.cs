using UnityEngine;

/// <summary>
/// On Start, spawns objectToSpawn (primary) or objectToSpawnIfNot (secondary). The choice depends
/// on chance, limits and quality, optionally after a delay, and the counts can persist in prefs.
/// </summary>
public class RandomSpawner : MonoBehaviour {
	
	public float spawnChanceFirstTime = 1.0f;
	public float spawnChanceNextTime = 1.0f;									//1 - l'objet à chaque fois, 0 - jamais.
	
	public bool isSpawnRandom = true;
	
	public bool isSpawnQualityDependant = false;								//Si on veut spawner en fonction de la qualité, ignorant le reste.
	public int minimumQuality;
	
	public bool isObjectAPrefab = false;										//Tout le jeu doit être soit des références, soit des prefabs! (pour l'instant on envoie encore ça dans un game object)
	public Object objectToSpawn;										//C'est le truc que l'on veut spawner.		

	public bool isSecondaryObjectAPrefab = false;
	public Object objectToSpawnIfNot;									//Il sera utilisé uniquement lorsqu'on est obligé de spawner l'objet alternatif (trop souvent)
	
	public bool spawnAfterTime = false;									//Est-ce qu'on doit attendre?
	public float minSpawnTime;
	public bool isSpawnTimeRandom = true;										//Si oui, on spawnera au bout d'un certain temps
	public float maxSpawnTime = 60;
	
	public bool isFirstSpawn = true;
	
	/// <summary>
	/// spawnCount counts spawns of either object. usedCount counts events reported through
	/// addUsedCount. Both stay 0 unless loaded from prefs.
	/// </summary>
	int spawnCount = 0;													//Le compteurs des spawns - utilisé pour predetermined pour savoir si on doit spawner ou non.
	int usedCount = 0;
	
	/// <summary>
	/// A value of 0 or less means no limit.
	/// </summary>
	public int maxSpawnCount;												//Limites de spawn
	public int maxUsedCount;
	
	public bool saveInPrefs;												//Si oui, on sauvegarde les valeurs dans les fichiers de sauvegarde (du jeu)
	public string prefsID;
	
	public bool isLevelExclusive = false;											//definir si le compteur est par niveau ou général
	
	public GameObject helperToHide;
	
	bool spawnSecondary = false;
	
	bool hasSpawnedPrimary;
	bool hasSpawnedSecondary;
	
	public bool HasSpawnedPrimary{
		get { return hasSpawnedPrimary; }
	}
	
	public bool HasSpawnedSecondary{
		get { return hasSpawnedSecondary; }
	}
	
	void Start () {
		
		spawnSecondary = false;
		
		if(helperToHide != null){
			Destroy(helperToHide);
		}
		
		if(saveInPrefs){
			// Counters are kept per active level when isLevelExclusive is set; otherwise they are
			// shared by every level under this prefsID.
			if(isLevelExclusive){
				spawnCount = PrefsKeys.getSpawnCount(prefsID,0,Levels.Instance.getActiveLevel());
				usedCount = PrefsKeys.getSpawnEventCount(prefsID,0,Levels.Instance.getActiveLevel());
			}
			else{
				spawnCount = PrefsKeys.getSpawnCount(prefsID,0);
				usedCount = PrefsKeys.getSpawnEventCount(prefsID,0);
			}
		}
		
		// Any reached limit, or quality below minimumQuality when quality matters, forces the
		// secondary object and skips the chance roll.
		if(maxSpawnCount > 0 && spawnCount >= maxSpawnCount){
			spawnSecondary = true;
		}
		
		if(maxUsedCount > 0 && usedCount >= maxUsedCount){
			spawnSecondary = true;
		}
		
		if(isSpawnQualityDependant && QualityController.Instance.QualityLevel < minimumQuality){
			spawnSecondary = true;
		}
		
		tryToSpawn();
	}
	
	void tryToSpawn(){
		
		if(spawnSecondary){
			
			// With no secondary object, a forced fallback spawns nothing.
			if(objectToSpawnIfNot == null){
				return;
			}
			
			if(spawnAfterTime){
				
				float time = maxSpawnTime;
				
				if(isSpawnTimeRandom){
					// The delay is uniform between min and max. For example, min 10, max 60 and
					// Random.value 0.4 give 10 + 0.4 * 50 = 30 s. Without randomness maxSpawnTime
					// is used.
					time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
				}
				
				Invoke("spawnObject2",time);
			}
			else{
				spawnObject2();
			}
			
			return;
		}
		
		// spawnChanceFirstTime applies while spawnCount is 0, and spawnChanceNextTime after that.
		// Each side draws its own Random.value. A failed roll falls back to the secondary object
		// if one is set.
		if((Random.value < spawnChanceFirstTime && spawnCount == 0) || (Random.value < spawnChanceNextTime && spawnCount > 0)){
			
			if(spawnAfterTime){
				float time = maxSpawnTime;
				
				if(isSpawnTimeRandom){
					time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
				}
				
				// Invoke calls by name, so renaming spawnObject1 or spawnObject2 stops delayed
				// spawns without a compile error.
				Invoke("spawnObject1",time);
			}
			else{
				spawnObject1();
			}
		}
		else{
			
			if(objectToSpawnIfNot != null){
				if(spawnAfterTime){
					
					float time = maxSpawnTime;
					
					if(isSpawnTimeRandom){
						time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
					}
					
					Invoke("spawnObject2",time);
				}
				else{
					spawnObject2();
				}
			}
		}
	}
	
	public void spawnObject1(){
		
		spawnObject(true);
		
	}
	
	public void spawnObject2(){
		spawnObject(false);
	}
	
	/// <summary>
	/// The instance appears at this transform. Callers then parent it here with a zeroed local
	/// pose.
	/// </summary>
	GameObject instantiatePrefab(Object prefabToInstantiate){
		
		return Instantiate(prefabToInstantiate,transform.position,transform.rotation) as GameObject;
	}
	
	void spawnObject(bool isPrimary){
		
		if(isPrimary){
			
			GameObject nextGameObject;
			
			if(isObjectAPrefab){
				nextGameObject = instantiatePrefab(objectToSpawn);
				nextGameObject.transform.parent = transform;
				nextGameObject.transform.localPosition = Vector3.zero;
				nextGameObject.transform.localRotation = Quaternion.identity;
			}
			else{
				// Non-prefab objects are scene references. They are activated in place, not
				// copied.
				nextGameObject = objectToSpawn as GameObject;
				nextGameObject.SetActive(true);
			}
			
			hasSpawnedPrimary = true;
		}
		else{
			
			GameObject nextGameObject;
			
			if(isSecondaryObjectAPrefab){
				nextGameObject = instantiatePrefab(objectToSpawnIfNot);
				nextGameObject.transform.parent = transform;
				nextGameObject.transform.localPosition = Vector3.zero;
				nextGameObject.transform.localRotation = Quaternion.identity;
			}
			else{
				nextGameObject = objectToSpawnIfNot as GameObject;
				nextGameObject.SetActive(true);
			}
			hasSpawnedSecondary = true;
		}
		
		// Both primary and secondary spawns add 1 to the stored count. The in-memory spawnCount
		// keeps its loaded value until the next Start.
		if(saveInPrefs){
			if(isLevelExclusive){
				PrefsKeys.increaseSpawnCount(prefsID,1,Levels.Instance.getActiveLevel());
			}
			else{
				PrefsKeys.increaseSpawnCount(prefsID,1);
			}
		}
	}
	
	/// <summary>
	/// The new total is written under prefsID at once. The next Start reads it back and compares it
	/// with maxUsedCount.
	/// </summary>
	public void addUsedCount(int value){
		
		usedCount += value;
		
		if(isLevelExclusive){
			PrefsKeys.setSpawnEventCount(prefsID,usedCount,Levels.Instance.getActiveLevel());
		}
		else{
			PrefsKeys.setSpawnEventCount(prefsID,usedCount);
		}
	}
	
}
