/*
 * In edit mode as well as play, hides this transform from the hierarchy whenever the linked
 * IKControl's IKVisibility is false, and shows it otherwise or when no handle is set.
 */
using UnityEngine;

namespace Puppet3D
{
    [ExecuteInEditMode]
    public class IKHidden : MonoBehaviour
    {
        [HideInInspector]
        public IKControl IKHandle;

        void Update()
        {
            if (IKHandle != null && !IKHandle.IKVisibility)
            {
                transform.hideFlags = HideFlags.HideInHierarchy;
            }
            else
            {
                transform.hideFlags = HideFlags.None;
            }
        }
    }
}
