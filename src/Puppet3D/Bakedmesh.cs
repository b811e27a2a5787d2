/*
 * Each frame, bakes the skinned mesh's current pose into a temporary Mesh and moves each child
 * transform, in hierarchy order, to the vertex with the same index. The children then follow the
 * deformed surface. The temporary mesh is destroyed at once because a new one is made every frame.
 */
using UnityEngine;

namespace Puppet3D
{
    [ExecuteInEditMode]
    public class Bakedmesh : MonoBehaviour
    {
        public SkinnedMeshRenderer skin;

        void Start()
        {
            skin = transform.GetComponent<SkinnedMeshRenderer>();
        }

        void Update()
        {
            if (skin)
            {
                Mesh bakedMesh = new Mesh();
                skin.BakeMesh(bakedMesh);
                int index = 0;
                foreach (Transform child in transform)
                {
                    // A NaN vertex is skipped with a warning, and that child keeps its last
                    // position.
                    if (!float.IsNaN(bakedMesh.vertices[index].x))
                    {
                        child.localPosition = bakedMesh.vertices[index];
                    }
                    else
                    {
                        Debug.LogWarning("vertex " + index + " is corrupted");
                    }
                    index++;
                }
                DestroyImmediate(bakedMesh);
            }
        }
    }
}
