/*
 * Mirrors seven saved strings onto seven UI labels once a second. Start resets the flags and uses
 * InvokeRepeating to run refreshInApps after one second and then every second. Each run copies the
 * PlayerPrefs strings under keys INAPP1 to INAPP7 into label1 to label7, so all seven labels must
 * be assigned before the first tick.
 */
using UnityEngine;



public class ExampleScene : MonoBehaviour {


	private string in_app_1_text;
	private string in_app_2_text;
	private string in_app_3_text;
	private string in_app_4_text;
	private string in_app_5_text;
	private string in_app_6_text;
	private string in_app_7_text;

	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	public UILabel label5;
	public UILabel label6;
	public UILabel label7;

	private bool try_purchase;
	public int in_app_counter;

    void Start()
    {
        try_purchase = false;
        in_app_counter = 0;
        InvokeRepeating("refreshInApps", 1, 1f);
    }

    void Update()
    {
        // The flag is set on the first frame that has any touch, and nothing here clears it again.
        if(!try_purchase && Input.touchCount > 0)
            try_purchase = true;
    }
    public void refreshInApps()
    {
        label1.text = PlayerPrefs.GetString("INAPP1");
        label2.text = PlayerPrefs.GetString("INAPP2");
        label3.text = PlayerPrefs.GetString("INAPP3");
        label4.text = PlayerPrefs.GetString("INAPP4");
        label5.text = PlayerPrefs.GetString("INAPP5");
        label6.text = PlayerPrefs.GetString("INAPP6");
        label7.text = PlayerPrefs.GetString("INAPP7");
    }
   
    
}
