/*
 * Clears the inherited Links and Modifications at Awake when not running in the editor, and adds
 * two inspector context-menu commands that hide or show internal objects.
 */
using UnityEngine;

namespace PrefabEvolution
{

    [AddComponentMenu("")]
    public class EvolvePrefab : PEPrefabScript
    {

        void Awake()
        {
            if (Application.isEditor == false)
            {
                Links = null;
                Modifications = null;
            }
        }

        [ContextMenu("HideInternals")]
        void HideInternals()
        {
            SetHideInternalObjects(true);
        }

        [ContextMenu("ShowInternals")]
        void ShowInternals()
        {
            SetHideInternalObjects(false);
        }
    }
}
