/*
 * Serializable records describing characters and accessories: prefab, prices in gold and gems,
 * stat blocks and scale values that can be edited in the inspector.
 */
#pragma warning disable 414
using System;
using UnityEngine;

[System.Serializable]
public class CharacterData {
    public string displayName;
    /// <summary>
    /// The prefab is typed as Object, so the initializers cast each instantiated copy to GameObject
    /// with "as".
    /// </summary>
    public UnityEngine.Object characterPrefab;
    public UnityEngine.Material[] materials;
    public int gold;
    public int gems;
    public WalkingStatsSerializable stats;
    public AttackPlayerStatsSerial attackStats;
    public BoostStatsSerializable boostStats;
    [SerializeField]
    public StuffParams prefsParams;
    public float mass;
    public float cameraDistance;
    public float lookatHeight;

    public float scale = 1.0f;
    public float hatScale = 1.0f;
    public float collarScale = 1.0f;
    public float glassesScale = 1.0f;
    public float shoesScale = 1.0f;

}

[Serializable]
public class StuffData {
  public string displayName;
  public UnityEngine.Object Prefab;
  public Transform[] CenterPoint;
  public Vector3 Rotation;
  public int gold;
  public int gems;
  [SerializeField]
  public StuffParams prefsParams;
}
