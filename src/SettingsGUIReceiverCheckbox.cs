/*
 * Checkbox receiver placed under a SettingsGUIReceiverParent. Init sets its UIToggle from a 0/1
 * value, and each user toggle flips the tracked state and sends 0.0 or 1.0 to the parent.
 * reverseCheckbox inverts the mapping in both directions.
 */
using UnityEngine;

public class SettingsGUIReceiverCheckbox : MonoBehaviour, SettingsGUIReceiver
{
    public bool reverseCheckbox = false;
    UIToggle toggle;

    /// <summary>
    /// Tracked state kept apart from toggle.value; getValue reads only this field.
    /// </summary>
    bool checkBoxActive = false;

    SettingsGUIReceiverParent parentReceiver;

    /// <summary>
    /// Stays false until an init overload runs, and until then toggleCheckBox ignores clicks.
    /// </summary>
    bool initialized = false;

    void Awake()
    {
        toggle = GetComponent<UIToggle>();
        // Expects the SettingsGUIReceiverParent on the direct parent transform; if it is absent,
        // notifyParent only logs a warning.
        parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
    }

    /// <summary>
    /// Example: with reverseCheckbox true, an active box returns 0.0, so a checked box can stand
    /// for an off setting.
    /// </summary>
    float getValue()
    {
        if (checkBoxActive == true)
        {
            if (reverseCheckbox == true)
            {
                return 0.0f;
            }
            else
            {
                return 1.0f;
            }
        }
        else
        {
            if (reverseCheckbox == true)
            {
                return 1.0f;
            }
            else
            {
                return 0.0f;
            }
        }
    }

    public void init(int intValue)
    {
        initialized = true;

        if (intValue == 0)
        {
            if (reverseCheckbox == true)
            {
                toggleCheckbox(true);
            }
            else
            {
                toggleCheckbox(false);
            }
        }
        else if (intValue == 1)
        {
            if (reverseCheckbox == true)
            {
                toggleCheckbox(false);
            }
            else
            {
                toggleCheckbox(true);
            }
        }
        else
        {
            showWarning(intValue);
        }
    }

    public void init(string stringValue)
    {
        initialized = true;

        // Matching is case-insensitive for true/false but exact for the digits, so "TRUE" passes
        // while " 1" falls through to the warning.
        if(string.Equals(stringValue.ToLower(), "true") || string.Equals(stringValue, "1"))
        {
            init(1);
        }
        else if (string.Equals(stringValue.ToLower(), "false") || string.Equals(stringValue, "0"))
        {
            init(0);
        }
        else
        {
            showWarning(stringValue);
        }
    }

    public void init(float floatValue)
    {
        initialized = true;

        // The cast truncates toward zero, so 0.5 becomes 0 and shows unchecked, while 1.9 becomes
        // 1.
        init((int)floatValue);
    }

    public void notifyParent()
    {       
        if (parentReceiver != null)
        {
            parentReceiver.updateValues(getValue());
        }
        else
        {
            showWarningNoParent();
        }
    }

    public void toggleCheckBox()
    {
        if (initialized == false)
        {
            return;
        }

        // Flips the tracked state instead of reading toggle.value, so the two agree only if this
        // runs once per UI toggle change.
        checkBoxActive = !checkBoxActive;
        notifyParent();
    }

    void toggleCheckbox(bool active)
    {
        // Sets both the widget and the tracked state so they match after init.
        toggle.value = active;
        checkBoxActive = active;
    }

    void showWarning(int intValue)
    {
        Debug.LogWarning("SettingsGUIReceiverCheckBox, init(int), intValue = " + intValue + ". value should be 0 or 1, wrong init method?");
    }

    void showWarning(string stringValue)
    {
        Debug.LogWarning("SettingsGUIReceiverCheckBox, init(string), stringValue = " + stringValue + ". value should be '0' or '1', wrong init method?");
    }

    void showWarningNoParent()
    {
        Debug.LogWarning("SettingsGUIReceiverCheckBox, notifyParent(), Parent is == null, message cannot be sent");
    }

    public void printReceiver()
    {
    }
}
