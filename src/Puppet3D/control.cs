/*
 * Base class for rig controls; FK, IK, Pole and Spline draw their gizmos only while Active is
 * true.
 */
using UnityEngine;

namespace Puppet3D
{
	public class Control : MonoBehaviour
	{
		[HideInInspector]
		public bool Active = true;
	}
}
