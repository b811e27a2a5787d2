using UnityEngine;

namespace Puppet3D
{
    /// <summary>
    /// The IK handle that FK and IKHidden read to know whether they are shown.
    /// </summary>
    public class IKControl : MonoBehaviour
    {
        public bool FKVisibility = true;
        public bool IKVisibility = true;
    }
}
