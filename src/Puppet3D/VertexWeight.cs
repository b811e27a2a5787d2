/*
 * Draws a yellow wire sphere at its position every time gizmos are drawn; the radius is
 * HandleRadius times 0.1, which is 0.001 by default.
 */
using UnityEngine;
 
namespace Puppet3D
{
    [ExecuteInEditMode]
    public class VertexWeight : MonoBehaviour
    {
        public float HandleRadius = 0.01f;

        void Start()
        {

        }

        void Update()
        {
            
        }

        void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position, HandleRadius * 0.1f);
        }
    }
}
