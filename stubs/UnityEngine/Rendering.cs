// Stand-in for the Unity engine (not Unity's code): rendering and sound are not rebuilt. Renderers,
// materials and sprites only hold what the scripts set; a camera maps screen and world points plainly.
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; }
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        bool instanced;

        // As in Unity, the renderer's own copy of its material, made on first use.
        public Material material
        {
            get
            {
                if (!instanced)
                    sharedMaterial = new Material(sharedMaterial);
                instanced = true;
                return sharedMaterial;
            }
        }

        public Material[] materials { get { return new[] { material }; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        // No sound here: Play only records that it played.
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // One plain mapping: a screen point is the world point, its z the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, transform.position.z + position.z); }

        public Vector3 WorldToScreenPoint(Vector3 position) { return new Vector3(position.x, position.y, position.z - transform.position.z); }
    }
}
