/*
 * Moves the object along its own right axis at speed units per second, following the sign of the
 * Horizontal input axis.
 */
using UnityEngine;

namespace Puppet3D
{
	public class Puppet3DAnimatorController : MonoBehaviour
	{
		private Animator _animator;

		public float speed = 1.0f;

		private string axisName = "Horizontal";

		void Start()
		{
			// The Animator must be on this same GameObject.
			_animator = gameObject.GetComponent<Animator>();
		}
		
		void Update()
		{
			// The Animator's Speed float is 1 while moving either way and 0 when the axis is
			// exactly zero.
			if(Input.GetAxis(axisName) < 0)
			{
				_animator.SetFloat("Speed", 1f);
				transform.position -= transform.right * speed * Time.deltaTime;
			}
			else if(Input.GetAxis(axisName) > 0)
			{
				_animator.SetFloat("Speed", 1f);
				transform.position += transform.right * speed * Time.deltaTime;
			}
			else
			{
				_animator.SetFloat("Speed", 0f);
			}
		}
	}
}
