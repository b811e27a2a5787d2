/*
 * IK handle control that, while Active, draws a green wire cube at its position and rotation,
 * sized by its local scale times HandleSize.
 */
using UnityEngine;

namespace Puppet3D
{
	public class IK : Control
	{
        public float HandleSize = 1.0f;

		void OnDrawGizmos()
		{
			if(Active)
			{
				//http://docs.unity3d.com/ScriptReference/Gizmos-matrix.html
				Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
				Gizmos.matrix = matrix;
				Gizmos.color = Color.green;
				Gizmos.DrawWireCube(Vector3.zero, transform.localScale * HandleSize);
			}
		}
	}
}
