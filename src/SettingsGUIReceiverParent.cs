/*
 * Groups the receiver components found in its children. The init overloads store the value and
 * forward it to each child, and children report changes back through updateValues, which only
 * store the value for SettingsController to read later.
 */
using UnityEngine;
using System.Collections;

public class SettingsGUIReceiverParent : MonoBehaviour 
{
    SettingsGUIReceiver[] childReceivers;
    int childQuota;
    public string stringValue = string.Empty;
    public float floatValue = 1.0f;
   
    void Awake()
    {
        // Unity's GetComponentsInChildren also searches this object itself. The non-generic call
        // returns a Component array, which ConvertToArray copies into an interface-typed array.
        childReceivers = ConvertToArray<SettingsGUIReceiver>(GetComponentsInChildren(typeof(SettingsGUIReceiver)));
        childQuota = childReceivers.Length;
    }

    public void updateValues(string stringValue)
    {
        this.stringValue = stringValue;
    }

    public void updateValues(float floatValue)
    {        
        this.floatValue = floatValue;
    }

    static T[] ConvertToArray<T>(System.Collections.IList list)
    {
        T[] array = new T[list.Count];
        list.CopyTo(array, 0);
        return array;
    }

    public void init(int intValue)
    {
        // Stored as a float so readSettings can cast it back; for example 1 becomes 1.0 here and 1
        // again there.
        floatValue = intValue;

        for (int i = 0; i < childQuota; i++)
        {
            childReceivers[i].init(intValue);
        }
    }

    public void init(string stringValue)
    {
        this.stringValue = stringValue;

        for (int i = 0; i < childQuota; i++)
        {
            childReceivers[i].init(stringValue);
        }
    }

    public void init(float floatValue)
    {
        this.floatValue = floatValue;

        for (int i = 0; i < childQuota; i++)
        {
            childReceivers[i].init(floatValue);
        }
    }
   
    void logError(string childName)
    {
        Debug.LogError("SettingsGUIReceiverParent, Awake(), child: " + childName + " doesn't have 'SettingsGUIReceiver' component!");
    }

    public void printReceiver()
    {
    }
}
