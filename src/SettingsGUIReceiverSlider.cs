/*
 * Slider receiver. Init validates a 0 to 1 value and writes it to the UISlider, while
 * setSliderValueTouch copies the slider's current value into sliderValue and sends it to the
 * parent SettingsGUIReceiverParent.
 */
using UnityEngine;

public class SettingsGUIReceiverSlider : MonoBehaviour, SettingsGUIReceiver
{
    UISlider slider;
    /// <summary>
    /// Last accepted value; notifyParent sends this rather than slider.value.
    /// </summary>
    float sliderValue;

    SettingsGUIReceiverParent parentReceiver;

    void Awake()
    {
        slider = GetComponent<UISlider>();
        parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
    }

    float getValue()
    {
        return sliderValue;
    }

    public void init(int intValue)
    {
        // Only 0 and 1 pass, because slider values run from 0 to 1. For example, a value of 2 only
        // logs a warning and leaves the slider unchanged.
        if (intValue == 0 || intValue == 1)
        {
            setSliderValue(intValue);
        }
        else
        {
            showWarning(intValue);
        }
    }

    public void init(string stringValue)
    {
        showWarning(stringValue);
    }

    public void init(float floatValue)
    {
        // Out-of-range input such as 1.5 is rejected with a warning rather than clamped.
        if (floatValue < 0.0f || floatValue > 1.0f)
        {
            showWarning(floatValue);
        }
        else
        {
            slider.value = floatValue;
            sliderValue = floatValue;
        }
    }

    public void notifyParent()
    {       
        if (parentReceiver != null)
        {
            parentReceiver.updateValues(sliderValue);
        }
        else
        {
            showWarningNoParent();
        }
    }

    public void setSliderValueTouch()
    {
        // Pulls the value from the widget first so the parent receives the current position.
        sliderValue = slider.value;
        notifyParent();
    }

    /// <summary>
    /// Sets the widget and the stored value with no range check and without notifying the parent.
    /// </summary>
    public void setSliderValue(float value)
    {
        slider.value = value;
        sliderValue = value;
    }

    void showWarning(float floatValue)
    {
        Debug.LogWarning("SettingsGUIReceiverSlider, init(int/float), intValue/floatValue = " + floatValue + ". value should be 0.0 - 1.0, wrong init method?");
    }

    void showWarning(string stringValue)
    {
        Debug.LogWarning("SettingsGUIReceiverSlider, init(int), stringValue = " + stringValue + ". String is invalid for slider, value should be 0.0 - 1.0, wrong init method?");
    }

    void showWarningNoParent()
    {
        Debug.LogWarning("SettingsGUIReceiverSlider, notifyParent(), Parent is == null, message cannot be sent");
    }

    public void printReceiver()
    {
    }
}
