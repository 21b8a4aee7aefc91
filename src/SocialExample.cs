/*
 * Test harness: the first screen touch sends one Twitter screenshot post; the flag blocks any
 * repeats.
 */
using UnityEngine;

public class SocialExample : MonoBehaviour 
{
	public UILabel console;
	bool post;

	void Start()
	{
		post = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!post && Input.touchCount > 0)
		{
			post = true;
			SocialControllerPro.Instance.postTWScreenShot("www.itunes.com", "Game Name", "The best fun available on mobile");
		}
	}
}
