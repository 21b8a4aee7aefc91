/// <summary>
/// A settings control (checkbox, slider or text field) under a SettingsGUIReceiverParent: it takes
/// the stored value in any of three forms and reports changes to its parent.
/// </summary>
public interface SettingsGUIReceiver {
	void init (int intValue);
	void init (string stringValue);
	void init (float floatValue);
	void notifyParent ();
	void printReceiver ();
}
