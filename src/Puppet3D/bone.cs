/*
 * Draws a bone gizmo: a wire sphere of Radius at this joint, and for each direct child a wire
 * "bone" mesh from Resources. Each mesh points at the child and spans the gap between the two
 * joints' spheres.
 */
using UnityEngine;
 
namespace Puppet3D
{
    [ExecuteInEditMode]
    public class Bone : MonoBehaviour
    {
        public float Radius = 0.5f;
        public Color Color = Color.white;
        private Mesh _mesh;

        void Start()
        {
            _mesh = (Mesh)Resources.Load("bone", typeof(Mesh));
        }

        void Update()
        {

        }

        void OnDrawGizmos()
        {
            if (enabled)
            {
                // Loads the mesh here as well if Start has not set it yet.
                if (_mesh == null)
                {
                    _mesh = (Mesh)Resources.Load("bone", typeof(Mesh));
                }

                Gizmos.color = Color;
                Gizmos.DrawWireSphere(transform.position, Radius);

                foreach (Transform child in transform)
                {
                    // The offset runs toward the child with length Radius, so the shape starts on
                    // the surface of this joint's sphere.
                    Vector3 normalOffset = (child.position - transform.position).normalized * Radius;
                    // The length is the joint-to-child distance minus two radii; a child 3 units
                    // away with Radius 0.5 gives 2.
                    float distance = Vector3.Distance(child.position - normalOffset, transform.position + normalOffset);
                    Vector3 v = child.position - transform.position;
                    Quaternion shapeRotation = Quaternion.identity;

                    // LookRotation is skipped for a child at the same position, which keeps the
                    // identity rotation.
                    if (v != Vector3.zero)
                    {
                        shapeRotation = Quaternion.LookRotation(v);
                    }

                    Gizmos.DrawWireMesh(_mesh, 0, transform.position + normalOffset, shapeRotation, new Vector3(Radius, Radius, distance));
                }
            }
        }

        void OnHideGizmos()
        {

        }
    }
}
