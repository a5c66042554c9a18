// Stand-in for the engine's UnityEngine.Object: names, Instantiate and Destroy.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original)
        {
            GameObject g = (GameObject)original;
            GameObject copy = new GameObject(g.name + "(Clone)");
            copy.transform.position = g.transform.position;
            copy.transform.rotation = g.transform.rotation;
            copy.transform.localScale = g.transform.localScale;
            foreach (Component c in g.components)
            {
                if (c is Transform) continue;
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation.q;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame; null or a second call does nothing.</summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject is destroyed here; a component passed alone is ignored, while the
            // engine would remove that component.
            if (obj is GameObject g) Engine.Doom(g, t);
        }
    }
}
