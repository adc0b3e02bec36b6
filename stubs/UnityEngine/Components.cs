// Stand-in for the Unity engine: the built-in components and assets that the scripts use. They store
// values only: nothing is drawn, played or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Orthographic: a fixed number of pixels per unit around the screen centre.
        const float pixelsPerUnit = 100;
        static readonly Vector3 screenCentre = new Vector3(960, 540, 0);

        // The first enabled camera tagged "MainCamera".
        public static Camera main
            => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = position - transform.position;
            // The screen centre is fixed at (960, 540) whatever the screen size, unlike Unity,
            // which maps through the camera's projection.
            return new Vector3(p.x * pixelsPerUnit, p.y * pixelsPerUnit, p.z) + screenCentre;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = position - screenCentre;
            return new Vector3(p.x / pixelsPerUnit, p.y / pixelsPerUnit, position.z) + transform.position;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // Stand-in only: the triggers set, in order.
        public readonly List<string> triggers = new List<string>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Animation : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing plays here, and isPlaying stays true until Stop. In Unity it turns false once a
        /// non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
        public int fontSize { get; set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }

        /// <summary>
        /// Mass is ignored here, and velocity changes at once by force × fixedDeltaTime. Unity
        /// divides by the body's mass and applies the change at the next physics step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    // The host part makes one for each contact that it delivers.
    public class Collision2D
    {
        public Collision2D(Collider2D collider) => this.collider = collider;

        public Collider2D collider { get; }
    }

    public class Mesh : Object
    {
        Vector3[] meshNormals = new Vector3[0];
        readonly List<int[]> subMeshes = new List<int[]>();

        public Vector3[] normals { get => (Vector3[])meshNormals.Clone(); set => meshNormals = (Vector3[])value.Clone(); }

        public int subMeshCount
        {
            get => subMeshes.Count;
            set
            {
                while (subMeshes.Count < value) subMeshes.Add(new int[0]);
                subMeshes.RemoveRange(value, subMeshes.Count - value);
            }
        }

        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();
        public void SetTriangles(int[] triangles, int submesh) => subMeshes[submesh] = (int[])triangles.Clone();

        internal Mesh Copy()
        {
            var copy = new Mesh { name = name, meshNormals = meshNormals };
            copy.subMeshes.AddRange(subMeshes);
            return copy;
        }
    }

    public class MeshFilter : Component
    {
        Mesh ownMesh;

        public Mesh sharedMesh { get; set; }

        // The first read gives this object its own copy of the shared mesh.
        public Mesh mesh => ownMesh ??= sharedMesh = sharedMesh.Copy();
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh { get; set; }
    }
}
