// The start: loads scene "Inicio" and runs one typed command a line, then frames, printing what happened.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Session
    {
        /// <summary>
        /// Seconds per frame; wait converts through it, so wait 1 runs 50 frames.
        /// </summary>
        public const float FrameTime = 0.02f;
        /// <summary>
        /// Last reported scene and panel, so Report prints only changes; Start clears them.
        /// </summary>
        static string lastScene, lastPanel;

        public static void Main()
        {
            Start();
            string line;
            // Reads commands until input ends or Execute returns false.
            while ((line = Console.ReadLine()) != null)
                if (!Execute(line)) break;
        }

        /// <summary>A fresh start: no objects, timers or clocks, scene "Inicio" loaded and one frame run.</summary>
        public static void Start()
        {
            EngineHost.Reset();
            // Registering after Reset sets the scene table up fresh before LoadScene needs it.
            Scenes.Register();
            lastScene = lastPanel = null;
            EngineHost.LoadScene("Inicio");
            Frames(1);
            Report();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) EngineHost.Frame(FrameTime);
        }

        /// <summary>Runs one command; false once the game or the player quits.</summary>
        public static bool Execute(string line)
        {
            // A blank or all-space line returns true with no echo and no frames.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            Console.WriteLine("> " + line.Trim());
            // Failures such as a missing word or a bad number are logged so the session goes on,
            // and the two frames still run.
            try { Run(w); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
            // quit stops before any frames run.
            if (w[0] == "quit") return false;
            Frames(2);
            Report();
            return !EngineHost.QuitRequested;
        }

        static void Run(string[] w)
        {
            switch (w[0])
            {
                case "quit": break;
                // click name [n] picks the n-th match, counting from 1.
                case "click": Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1); break;
                case "slide": Slide(w[1], Number(w[2])); break;
                case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
                case "axis": EngineHost.SetAxis("Horizontal", Number(w[1])); EngineHost.SetAxis("Vertical", Number(w[2])); break;
                // Seconds become rounded frames: 0.5 / 0.02 gives 25.
                case "wait": Frames((int)Math.Round(Number(w[1]) / FrameTime)); break;
                case "touch": Contact(w, EngineHost.Touch); break;
                case "leave": Contact(w, EngineHost.Leave); break;
                case "send": Send(w); break;
                case "show": Show(); break;
                default: Console.WriteLine("Unknown command: " + w[0]); break;
            }
        }

        /// <summary>
        /// Invariant culture, so 0.5 parses the same whatever the locale.
        /// </summary>
        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Slide(string name, float value)
        {
            Scrollbar bar = EngineHost.FindAll<Scrollbar>().FirstOrDefault(c => c.name == name);
            if (bar == null) Console.WriteLine("Not found: " + name);
            else bar.value = value;
        }

        /// <summary>
        /// Text on the object or its children, or null when there is none.
        /// </summary>
        static string Shown(Component c) { return c.GetComponentInChildren<Text>()?.text; }

        static void Click(string name, int n)
        {
            // Matches a Button or Toggle by object name or shown text, skips non-interactable
            // ones, and takes the n-th in FindAll order.
            Selectable target = EngineHost.FindAll<Selectable>()
                .Where(s => (s is Button || s is Toggle) && s.IsInteractable() && (s.name == name || Shown(s) == name))
                .Skip(n - 1).FirstOrDefault();
            // A button fires its onClick; a toggle flips, except one in a group forbidding
            // switch-off stays on: with isOn true, !true || true is true.
            if (target is Button b) b.onClick.Invoke();
            else if (target is Toggle t) t.isOn = !t.isOn || (t.group != null && !t.group.allowSwitchOff);
            else Console.WriteLine("No button or toggle to click: " + name);
        }

        static void Contact(string[] w, Action<GameObject, GameObject> act)
        {
            GameObject a = GameObject.Find(w[1]);
            // With one name, the second object is whatever has the Player tag.
            GameObject b = w.Length > 2 ? GameObject.Find(w[2]) : GameObject.FindGameObjectWithTag("Player");
            if (a == null || b == null) Console.WriteLine("Not found: " + (a == null ? w[1] : w.Length > 2 ? w[2] : "the player"));
            else act(a, b);
        }

        static void Send(string[] w)
        {
            GameObject go = GameObject.Find(w[1]);
            if (go == null) { Console.WriteLine("Not found: " + w[1]); return; }
            // No argument, an integer when it parses, otherwise the word as a string.
            if (w.Length < 4) go.SendMessage(w[2]);
            else if (int.TryParse(w[3], out int i)) go.SendMessage(w[2], i);
            else go.SendMessage(w[2], w[3]);
        }

        /// <summary>The panel that ControlPaneles shows now, if any.</summary>
        public static string Panel()
        {
            ControlPaneles paneles = EngineHost.FindAll<ControlPaneles>().FirstOrDefault();
            // Skip(1) leaves out the background panel at index 0, which is visible in Inicio too;
            // the result is the first other panel at alpha 1, or null.
            return paneles?.Paneles.Skip(1).FirstOrDefault(p => p.alpha == 1)?.name;
        }

        static bool Visible(Component c)
        {
            // Walks up from the component; any CanvasGroup at alpha 0 on the way hides it, and
            // active state is not checked.
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup g && g.alpha == 0) return false;
            return true;
        }

        static void Report()
        {
            // Prints the scene and panel only when they differ from the last report.
            if (Application.loadedLevelName != lastScene) Console.WriteLine("Scene: " + (lastScene = Application.loadedLevelName));
            string panel = Panel();
            if (panel != lastPanel) Console.WriteLine("Panel: " + (lastPanel = panel));
        }

        static void Show()
        {
            Console.WriteLine("Scene " + Application.loadedLevelName + ", panel " + Panel());
            // Lists visible non-empty texts, then visible buttons and toggles, marking
            // non-interactable ones (off).
            foreach (Text t in EngineHost.FindAll<Text>().Where(Visible))
                if (!string.IsNullOrEmpty(t.text)) Console.WriteLine("  text " + t.name + ": " + t.text);
            foreach (Selectable s in EngineHost.FindAll<Selectable>().Where(s => (s is Button || s is Toggle) && Visible(s)))
                Console.WriteLine("  " + (s is Toggle ? "toggle " : "button ") + s.name + (s.IsInteractable() ? "" : " (off)"));
        }
    }
}
