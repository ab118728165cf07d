// Stand-in for the Unity engine: physics, camera, light, animation, audio, particles, sprites,
// canvas and gizmos, keeping the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Collider : Component { }

    /// <summary>Stands on one floor at y = 0.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing in this stub adds gravity or drag to velocity, unlike Unity, where a body falls
        /// under Physics.gravity by default.
        /// </summary>
        public Vector3 velocity;
        public float mass = 1;
        /// <summary>A force applied over one physics step of 0.02 s.</summary>
        public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get { return EngineHost.FindAll<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the parameters set on it.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// A trigger set here stays true until something overwrites it; Unity resets a trigger once
        /// a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays a clip until its length has passed, in real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] float playingUntil = -1;

        public bool isPlaying { get { return Time.unscaledTime < playingUntil; } }
        public void Play() { if (clip != null) playingUntil = Time.unscaledTime + clip.length; }
        public void Stop() { playingUntil = -1; }
        public void PlayOneShot(AudioClip shot)
        {
            if (shot != null) playingUntil = Math.Max(playingUntil, Time.unscaledTime + shot.length);
        }
    }

    public class AudioListener : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing here; Unity draws a solid sphere in the Scene view.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
