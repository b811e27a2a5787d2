/*
 * Pole control that, while Active, draws a green wire sphere at its position; the radius is
 * HandleRadius times 0.1, so 0.1 by default.
 */
using UnityEngine;
 
namespace Puppet3D
{
    [ExecuteInEditMode]
    public class Pole : Control
    {
        public float HandleRadius = 1f;

        void Start()
        {

        }

        void Update()
        {
            
        }

        void OnDrawGizmos()
        {
            if(Active)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawWireSphere(transform.position,HandleRadius * 0.1f);
            }
        }
    }
}
