// Stand-in for the Unity engine's audio, animation, physics and camera components. They play nothing
// and simulate no physics; they keep their state so that a run or a test can see it.
namespace UnityEngine
{
    /// <summary>
    /// Components keep only state: calls flip playback flags, and Raycast tests sphere geometry.
    /// </summary>
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>Not Unity's: how many PlayOneShot calls this source has had.</summary>
        public int oneShots;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    public class AudioListener : Behaviour { }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        string playing;

        public AnimationClip clip;

        /// <summary>
        /// Nothing ever ends playback here, so this stays true after a Play, unlike Unity, where a
        /// finished clip stops.
        /// </summary>
        public bool isPlaying => playing != null;

        public bool IsPlaying(string name) => playing == name;
        public void Play() => playing = clip == null ? null : clip.name;
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation, float fadeLength) => playing = animation;
    }

    public class Animator : Behaviour
    {
        /// <summary>Not Unity's: the last trigger set.</summary>
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
        public Vector3 center;
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = System.Numerics.Vector3.Normalize(direction);
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest sphere collider on an active object, as long as the ray starts outside it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            // Unity tests every collider type; this stub tests only sphere colliders, where c <= 0
            // skips a ray starting inside or on one and b * b < c a miss.
            foreach (var sphere in Object.FindObjectsOfType<SphereCollider>())
            {
                var fromCenter = ray.origin - (sphere.transform.position + sphere.center);
                float b = System.Numerics.Vector3.Dot(fromCenter, ray.direction);
                float c = System.Numerics.Vector3.Dot(fromCenter, fromCenter) - sphere.radius * sphere.radius;
                if (c <= 0 || b * b < c)
                    continue;
                float distance = -b - System.MathF.Sqrt(b * b - c);
                if (distance >= 0 && distance <= maxDistance && (hitInfo.transform == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { transform = sphere.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float aspect = 16f / 9;

        public Ray ViewportPointToRay(Vector3 pos)
        {
            float height = System.MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
            return new Ray(transform.position, transform.rotation * new Vector3((2 * pos.x - 1) * height * aspect, (2 * pos.y - 1) * height, 1));
        }
    }
}
