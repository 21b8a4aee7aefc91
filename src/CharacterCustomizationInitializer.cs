/*
 * Builds a display copy of a roster character under this object at Start, choosing the entry by
 * characterNumber. It strips the copy's collision handler, rigidbody and collider, then scales,
 * rotates and re-skins it. The stats and animation manager found on the copy are cached, so other
 * code can read them through the getters once Start has run.
 */
using UnityEngine;

public class CharacterCustomizationInitializer : MonoBehaviour {
  // cached
  private CharacterStats stats;
  private InteractionAnimationManager interactionAnimationManager;

  public int characterNumber;
  public float characterScale = 1.0f;
  public float yRotation = 180.0f;

  private void Start() {
    InitializeCharacter(MainCharacters.Instance.characters[characterNumber]);
  }

  public GameObject InitializeCharacter(CharacterData playerCharacter) {
    GameObject character = null;
    character = Instantiate(playerCharacter.characterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
    
    // DestroyImmediate removes the handler at once, while Destroy on the rigidbody and collider
    // only takes effect after the current frame's update.
    DestroyImmediate(character.GetComponent<CollisionHandler>());
    Destroy(character.rigidbody);
    Destroy(character.collider);

    character.transform.parent = transform;
    
    character.transform.localScale = Vector3.one*characterScale; 
    
    interactionAnimationManager = character.GetComponent<InteractionAnimationManager>();
    stats = character.GetComponent<CharacterStats>();
    // The walking data comes from the roster entry, so the preview carries the chosen character's
    // stats rather than the prefab's defaults.
    stats.walkStats.data = playerCharacter.stats;


    // When the list is null or empty, the prefab keeps its own materials.
    if(playerCharacter.materials != null && playerCharacter.materials.Length > 0) {
      stats.characterRenderer.material = playerCharacter.materials[0];
      stats.characterRenderer.materials = playerCharacter.materials;
    }

    character.transform.rotation = Quaternion.Euler(0, yRotation, 0);
    character.transform.localPosition = Vector3.zero;
    character.name = "character";
    return character;
  }
  

  public int getMainCharacterSingletonIndex() {
    return characterNumber;
  }

  public CharacterStats getStats() {
    return stats;
  }

  public InteractionAnimationManager getInteractionAnimationManager() {
    return interactionAnimationManager;
  }
}
