/*
 * Holds an array of biped GameObjects and a Bounds, with no behaviour.
 */
using UnityEngine;

namespace Puppet3D
{
	public class Guides : MonoBehaviour
	{
		public GameObject[] Biped;
		public Bounds Bounds;
	}
}
