// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use.
// Art and sound are blank placeholders; physics is not simulated (the host delivers contacts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color { get; set; }
        public void SetFloat(string name, float value) { }
    }

    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Plays no animation; the state is the last trigger set.</summary>
    public class Animator : Behaviour
    {
        string state = "Idle";
        public float speed { get; set; }
        public bool applyRootMotion { get; set; }
        public void SetTrigger(string name) { state = name; }
        public void SetBool(string name, bool value) { }
        public void SetFloat(string name, float value) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; }
    }

    public class Renderer : Component
    {
        readonly Material own = new Material();
        public Material material { get { return own; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider : Component { }

    /// <summary>
    /// Moves the object as asked, but never below the ground it stands on: the height where a
    /// position set last changed its height (the scene, a corner, a revive) or where it landed.
    /// </summary>
    public class CharacterController : Collider
    {
        // Objects that were below it when a trigger contact with them began, at the height last seen:
        // until the contact ends (or they are hidden) the ground rises and sinks with them (a lift, a
        // sinking floor).
        readonly Dictionary<Transform, float> carriers = new Dictionary<Transform, float>();

        internal void Contact(string message, Collider other)
        {
            if (message == "OnTriggerEnter" && other.transform.position.y < transform.position.y) carriers[other.transform] = other.transform.position.y;
            if (message == "OnTriggerExit") carriers.Remove(other.transform);
        }

        float Ground
        {
            get
            {
                foreach (Transform carrier in carriers.Keys.ToList())
                {
                    if (!carrier.gameObject.activeInHierarchy) { carriers.Remove(carrier); continue; }
                    transform.ground += carrier.position.y - carriers[carrier];
                    carriers[carrier] = carrier.position.y;
                }
                return transform.ground;
            }
        }

        public bool isGrounded { get { return transform.position.y <= Ground; } }

        public void Move(Vector3 motion)
        {
            float ground = Ground;
            Vector3 to = transform.position + motion;
            transform.position = new Vector3(to.x, Math.Max(to.y, ground), to.z);
            transform.ground = ground;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine
{
    /// <summary>Marks a public field the inspector does not show; it is still filled as the scene holds it.</summary>
    public sealed class HideInInspector : Attribute { }
}
