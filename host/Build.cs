// Helpers the scene builders use to make objects, UI, prefabs, blank art and silent clips.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    static class Build
    {
        /// <summary>
        /// Only UI objects get a RectTransform; parenting passes false, so the child keeps its
        /// local position rather than its world one, and a null tag leaves the default.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool rect = false)
        {
            GameObject go = new GameObject(name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            if (tag != null) go.tag = tag;
            return go;
        }

        /// <summary>
        /// Returns the same object so placement chains onto creation, as in Obj("Arco").At(-10, 1,
        /// 0); the position is in world space.
        /// </summary>
        public static GameObject At(this GameObject go, float x, float y, float z)
        {
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// Prefabs are root objects with no parent, marked through EngineHost.MarkPrefab and handed
        /// to scripts as templates in their fields.
        /// </summary>
        public static GameObject Prefab(string name, bool rect = false)
        {
            GameObject go = Obj(name, rect: rect);
            EngineHost.MarkPrefab(go);
            return go;
        }

        /// <summary>
        /// The label sits on its own child object, which lets a button's shown text be read from
        /// its children.
        /// </summary>
        public static Text Label(string name, GameObject parent, string value = "")
        {
            Text t = Obj(name, parent, rect: true).AddComponent<Text>();
            t.text = value;
            return t;
        }

        /// <summary>A button wired to its handler, as the scene's inspector would.</summary>
        public static Button Btn(string name, GameObject parent, UnityAction onClick)
        {
            Button b = Obj(name, parent, rect: true).AddComponent<Button>();
            b.gameObject.AddComponent<Image>();
            b.onClick.AddListener(onClick);
            return b;
        }

        /// <summary>
        /// Visibility is carried only by the CanvasGroup, alpha 0 or 1 together with interactable
        /// and raycast blocking, while the object itself stays active.
        /// </summary>
        public static CanvasGroup Panel(string name, GameObject canvas, bool visible)
        {
            CanvasGroup g = Obj(name, canvas, rect: true).AddComponent<CanvasGroup>();
            g.alpha = visible ? 1 : 0;
            g.interactable = g.blocksRaycasts = visible;
            return g;
        }

        public static GameObject Inactive(this GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        public static Sprite Blank(string name) { return new Sprite { name = name }; }

        /// <summary>
        /// Mono at 44100 Hz and not streamed; the sample count truncates, so 0.3 seconds gives
        /// 13230 samples.
        /// </summary>
        public static AudioClip Silence(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

        public static AudioSource Speaker(GameObject go, string clip, float seconds)
        {
            // Reuses an AudioSource already on the object, so a second call swaps the clip instead
            // of adding a source.
            AudioSource a = go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
            a.clip = Silence(clip, seconds);
            return a;
        }

        /// <summary>Snapshots in the order the scripts pick them: normal, no effects, no music, silence.</summary>
        public static AudioMixerSnapshot[] Snapshots()
        {
            return Array.ConvertAll(new[] { "Normal", "SinEfectos", "SinMusica", "Silencio" }, n => new AudioMixerSnapshot { name = n });
        }

        /// <summary>
        /// Calls make once per index from 0 upward; a count of 0 yields an empty array.
        /// </summary>
        public static T[] Fill<T>(int count, Func<int, T> make)
        {
            T[] items = new T[count];
            for (int i = 0; i < count; i++) items[i] = make(i);
            return items;
        }
    }
}
