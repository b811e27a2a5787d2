/*
 * FK control handle. It hides itself from the hierarchy while its linked IKControl has
 * FKVisibility off. While Active, it draws a red wire cube at its own position and rotation.
 */
using UnityEngine;
 
namespace Puppet3D
{
	[ExecuteInEditMode]
	public class FK : Control
	{
        public float HandleSize = 2.0f;
        public float Transparency = 0.0f;
        [HideInInspector]
		public IKControl IKHandle;

		void Start()
		{
		}
		 
		void Update()
		{
			if(IKHandle != null && !IKHandle.FKVisibility)
			{
				transform.hideFlags = HideFlags.HideInHierarchy;
			}
			else
			{
				transform.hideFlags = HideFlags.None;
			}
		}

		void OnDrawGizmosSelected()
		{
		}

		void OnDrawGizmos()
		{	
			if(Active)
			{
				//http://docs.unity3d.com/ScriptReference/Gizmos-matrix.html
				Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
				Gizmos.matrix = matrix;
				// Blends from fully transparent red to opaque red by Transparency, so 0.5 gives
				// alpha 0.5; at 0 no cube is drawn.
				Gizmos.color = Color.Lerp( new Color (1f, 0, 0, 0f), Color.red, Transparency);
				if(Transparency > 0)
				{
					Gizmos.DrawWireCube(Vector3.zero, transform.localScale * HandleSize);
				}
			}
		}
	}
}
