// Stand-in for the Unity engine: what draws, sounds or animates, kept plain. Each keeps what was
// asked of it and nothing is drawn or played. It is not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            color = source.color;
            name = source.name;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        Renderer materialOwner;

        // The first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (materialOwner != this)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    materialOwner = this;
                }
                return sharedMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh = new Mesh();

        public void BakeMesh(Mesh mesh)
        {
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone();
        }
    }

    // Keeps the state last played and the parameters set.
    public class Animator : Behaviour
    {
        public string state;
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public void SetBool(string parameter, bool value)
        {
            parameters[parameter] = value;
        }

        public void SetFloat(string parameter, float value)
        {
            parameters[parameter] = value;
        }

        internal override void OnCopied()
        {
            parameters = new Dictionary<string, object>(parameters);
        }
    }

    public class AudioClip : Object
    {
    }

    // Counts what was played; PlayClipAtPoint keeps the points in playedAtPoints.
    public class AudioSource : Behaviour
    {
        public static readonly List<Vector3> playedAtPoints = new List<Vector3>();
        public int playCount;

        public void Play()
        {
            playCount++;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            playCount++;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            playedAtPoints.Add(position);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Light : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject go = Host.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }
}
