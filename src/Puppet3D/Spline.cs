/*
 * Spline control that draws a magenta wire cube at its position and rotation, but only while it is
 * both Active and enabled.
 */
using UnityEngine;

namespace Puppet3D
{
    [ExecuteInEditMode]
    public class Spline : Control
    {
        public Vector3 HandleSize = Vector3.one;

        void Start()
        {

        }

        void Update()
        {
            
        }

        void OnDrawGizmos()
        {
            if (Active && enabled)
            {
                //http://docs.unity3d.com/ScriptReference/Gizmos-matrix.html
                Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                Gizmos.matrix = matrix;
                Gizmos.color = Color.magenta;
                // Each axis is localScale times the matching HandleSize part, so scale (2,1,1)
                // with HandleSize (1,3,1) gives a cube of (2,3,1).
                Gizmos.DrawWireCube(Vector3.zero, new Vector3(transform.localScale.x * HandleSize.x, transform.localScale.y * HandleSize.y, transform.localScale.z * HandleSize.z));
            }
        }
    }
}
