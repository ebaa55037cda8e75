// Stand-in for the Unity engine (UnityEngine): renderers, materials, particles, camera, sprites, fonts, audio and
// CanvasGroup. Nothing is drawn or heard: each keeps the values it is given; AudioSource reports to Host.onSound.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        /// <summary>
        /// Copies only the name and colour, unlike Unity, which copies the shader and every other
        /// property.
        /// </summary>
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] bool own;

        // As in Unity, reading .material gives this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (!own && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); own = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Emits nothing in this stub, whereas Unity spawns the given number of particles.
        /// </summary>
        public void Emit(int count) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f, nearClipPlane = 0.3f;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        // A plain orthographic mapping: the screen centre is the camera's position, the height spans 2 * orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Uses an orthographic mapping with no projection setting, unlike Unity, which uses
            // the camera's actual projection.
            float unit = 2f * orthographicSize / pixelHeight;
            return transform.position + transform.rotation * new Vector3((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z);
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public enum SpriteMeshType { FullRect, Tight }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// Ignores rect, pivot, pixelsPerUnit, extrude, meshType and border here, whereas Unity
        /// builds the sprite from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0,
            SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default) => new Sprite { texture = texture, name = texture.name };
    }

    public class Font : Object { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            if (!isActiveAndEnabled || clip == null) return;
            Host.onSound?.Invoke(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (isActiveAndEnabled && clip != null) Host.onSound?.Invoke(clip);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
}
