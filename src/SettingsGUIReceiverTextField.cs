/*
 * Shows one of several inspector-defined options in a label, each with a localization key and a
 * colour, and lets a tap cycle through them. init sets the shown option from an index or a key
 * without notifying anyone. switchTextFieldValue advances to the next option and reports its index
 * to the parent receiver.
 */
using UnityEngine;

public class SettingsGUIReceiverTextField : MonoBehaviour, SettingsGUIReceiver {
	
	private int dataCount;
	private int currentData;
	
	public TextFieldData[] Data;
	
	public UILabel label;
	
	private string labelValue;
	
	private SettingsGUIReceiverParent parentReceiver;

	// Use this for initialization
	void Awake () {
		//find parent component
		parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
		
		// Awake expects the object to have a parent transform. Data's length is cached here, so
		// later resizing is not seen by the index checks.
		dataCount = Data.Length;
	}
	
	private string getValue()
	{
		return labelValue;
	}
	
	public void init(int intValue)
	{
		// Out-of-range indices are clamped. With three entries, -1 logs a warning and selects 0,
		// while 5 selects 2 without a warning.
		if( intValue < 0 )
		{
			showWarning(intValue);
			setTextFieldValue(0);
		}
		else if( intValue >= dataCount )
		{
			setTextFieldValue(dataCount - 1);
		}
		else
		{
			setTextFieldValue(intValue);
		}
	}
	
	
	public void init(string stringValue)
	{
		setTextFieldValue(stringValue);

	}
	
	public void init(float floatValue)
	{
		// The cast truncates toward zero, so 2.7 selects index 2, and -0.5 becomes 0 without a
		// warning.
		init((int)floatValue);
	}

	[System.Serializable]
	public class TextFieldData
	{
		public string LocalizationKey;
		public Color color;
	}

	public void notifyParent()
	{
		if (parentReceiver != null)
			parentReceiver.updateValues(currentData);
	}
	
	public void switchTextFieldValue()
	{
		// The index wraps around: with three entries, index 2 advances to 0.
		currentData++;
		if (currentData >= dataCount)
			currentData = 0;

		label.text = Localization.Get(Data[currentData].LocalizationKey);
		label.color = Data[currentData].color;
		labelValue = Localization.Get(Data[currentData].LocalizationKey);
		
		notifyParent();
	}
	
	public void setTextFieldValue(int value)
	{
		label.color = Data[value].color;
		labelValue = Localization.Get(Data[value].LocalizationKey);
		label.text = labelValue;
		currentData = value;
	}
	
	public void setTextFieldValue(string value)
	{
		for (int a = 0; a < dataCount; ++a)
		{
			if (value.Equals(Data[a].LocalizationKey))
			{
				label.text = Localization.Get(value);
				label.color = Data[a].color;
				labelValue = value;
				currentData = a;
				return;
			}
		}
		showError(value);
	}
	
	private void showWarning(float floatValue)
	{
		Debug.LogWarning("SettingsGUIReceiverTextField, init(int/float), Value = "+floatValue+". value should be >= 0 and < dataCount! Highiest quality level will be set - " + Data[dataCount - 1].LocalizationKey);
	}
	
	private void showError(string stringValue)
	{
		Debug.LogError("SettingsGUIReceiverTextField, setTextFieldValue(string), stringValue = " + stringValue + ". String value should be as defined in SettingsGUIReceiverTextField inspector");
	}
	
	public void printReceiver()
	{
	}
}
