/*
 * Test that shows popup tips on a timer through the PopupController on the same object. It shows
 * an auto-fading tip at 2 s, plain tips at 10, 17 and 18 s, and time-challenge tips at 16 and 19
 * s.
 */
using UnityEngine;

public class TestTip : MonoBehaviour {

	PopupController popup;

	// Use this for initialization
	void Start () {
	
		popup = GetComponent<PopupController>();
		Invoke("testAuto", 2f);
		Invoke("test", 10f);
		Invoke("testTC", 16f);
		Invoke("test", 17f);
		Invoke("test", 18f);
		Invoke("testTCSecond", 19f);

	}

	void test()
	{
		this.popup.showTip(false, true, "zwykly tip chujozo");
	}

	void testAuto()
	{
		this.popup.showTip(false, true, "tip autoznikajacy", 4f);
	}

	void testTC()
	{
		this.popup.showTip(true, false, "tip Time Challenge");
	}

	void testTCSecond()
	{
		this.popup.showTip(true, true, "tip Time Challenge drugi, zabojajacy poprzedni");
	}
}
