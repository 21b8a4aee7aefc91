using UnityEngine;

/// <summary>
/// Sets up a level scene: the selected character is made at the spawn point with its stats and
/// materials, the camera is fitted to it, and it is handed to the gameflow as the player.
/// </summary>
public class ObjectInitializer : MonoBehaviour {

	public Transform spawnPoint;
	public CameraController cameraController;

	public void initializeScene (GameflowController gameflow) {
		int selected = PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Character, 0);
		if (selected < 0 || selected >= MainCharacters.Instance.characters.Count) {
			selected = 0;
		}
		CharacterData data = MainCharacters.Instance.characters[selected];
		Vector3 position = spawnPoint != null ? spawnPoint.position : Vector3.zero;
		Quaternion rotation = spawnPoint != null ? spawnPoint.rotation : Quaternion.identity;
		GameObject player = Instantiate (data.characterPrefab, position, rotation) as GameObject;
		player.name = "Player";
		player.transform.localScale = Vector3.one * data.scale;

		CharacterStats stats = player.GetComponent<CharacterStats> ();
		if (stats != null) {
			if (stats.walkStats != null) {
				stats.walkStats.data = data.stats;
			}
			if (stats.attackStats != null && data.attackStats != null) {
				stats.attackStats.stats = data.attackStats;
			}
			if (stats.boostStats != null && data.boostStats != null) {
				stats.boostStats.stats = data.boostStats;
			}
			if (stats.characterRenderer != null && data.materials != null && data.materials.Length > 0) {
				stats.characterRenderer.material = data.materials[0];
				stats.characterRenderer.materials = data.materials;
			}
		}
		if (player.rigidbody != null && data.mass > 0f) {
			player.rigidbody.mass = data.mass;
		}
		if (cameraController != null) {
			cameraController.setCamera3pDistace (data.cameraDistance);
			cameraController.setLookHeight (data.lookatHeight);
		}
		gameflow.setPlayerObject (player);
	}
}
