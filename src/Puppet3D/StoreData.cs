/*
 * Keeps a list of Transforms and, while Editable, drops entries that are null or destroyed every
 * frame, in edit mode too.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Puppet3D
{
    [ExecuteInEditMode]
    public class StoreData : MonoBehaviour
    {
        public List<Transform> Data = new List<Transform>();
        public Vector3 OriginalSpritePosition = Vector3.zero;
        [HideInInspector]
        public bool Editable = true;

        void Update()
        {
            if (Editable)
            {
                // Walking backwards keeps RemoveAt from shifting entries that have not been
                // checked yet.
                for (int i = Data.Count - 1; i >= 0; i--)
                {
                    if (Data[i] == null)
                    {
                        Data.RemoveAt(i);
                    }
                }
            }
        }
    }
}
