/*
 * Hides the loading screen through LoadingController five seconds after Start.
 */
using UnityEngine;

public class TestTurnLoadinOff : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke("turnLoadinOff", 5f);
	
	}

	private void turnLoadinOff()
	{
		LoadingController.Instance.hideLoading();
	}
}
