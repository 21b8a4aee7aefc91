using UnityEngine;

public class AttackStats : MonoBehaviour
{
	public	enum 			AttackType
	{
		Hand,
		Bullet,
		LimitedRay
	};
	
	public AttackPlayerStatsSerial		stats;
	
	public Transform					transform_;
	
	/// <summary>
	/// Caches the transform so callers read transform_ without a component lookup.
	/// </summary>
	void Awake()
	{
		transform_=transform;
	}//END OF AWAKE
	
}//END OF CLASS
