/*
 * Holds a UV offset, default UVs, an initialized flag and bounds, all hidden in the inspector,
 * with no behaviour.
 */
using UnityEngine;

namespace Puppet3D
{
    public class Puppet3DSortingLayer : MonoBehaviour
    {
        [HideInInspector]
        public Vector2 offsetAmount;
        [HideInInspector]
        public Vector2[] uvsDefault;
        [HideInInspector]
        public bool initialized = false;
        [HideInInspector]
        public Bounds bounds;
    }
}
