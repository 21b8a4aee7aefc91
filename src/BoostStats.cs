/*
 * Holds the boost tuning and particle prefab that BoostController reads through the stats field,
 * and caches the transform on Awake.
 */
using UnityEngine;

[System.Serializable]
public class BoostStatsSerializable
{
	[SerializeField]
	public AnimationSoundSerialized	soundOnBoost;
	
	public	GameObject	boostParticlesPrefab;
	public 	Collider	boostCollider;
	public	float SPEED_MULTIPLIER=2f;
	public	float JUMP_MULTIPLIER=1f;
	public	float BOOST_DURATION=10f;
}//END OF CLASS

public class BoostStats : MonoBehaviour 
{
	public	BoostStatsSerializable	stats;
	
	public	Transform	transform_;
	
	void Awake()
	{
		transform_=transform;
	}
}//END OF CLASS
