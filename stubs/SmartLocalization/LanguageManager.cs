// Stand-in for the Smart Localization plug-in: reads the language files Resources/Language.<code>.txt
// (one "Key=Value" a line) beside the program; English is the default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        /// <summary>
        /// Only the code is kept here; the plug-in's SmartCultureInfo also carries the English and
        /// native names and the right-to-left direction.
        /// </summary>
        public string languageCode;
        public SmartCultureInfo(string languageCode) { this.languageCode = languageCode; }
    }

    /// <summary>An engine object that survives scene loads, made on first use.</summary>
    public class LanguageManager : MonoBehaviour
    {
        public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);
        public event ChangeLanguageEventHandler OnChangeLanguage;

        static LanguageManager instance;
        static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static LanguageManager Instance
        {
            get
            {
                if (instance != null) return instance;
                instance = new GameObject("LanguageManager").AddComponent<LanguageManager>();
                DontDestroyOnLoad(instance);
                instance.ChangeLanguage("en");
                return instance;
            }
        }
        public static bool HasInstance { get { return instance != null; } }
        public Dictionary<string, string> RawTextDatabase { get; private set; }
        public string LoadedLanguage { get; private set; }
        public int NumberOfSupportedLanguages { get { return GetSupportedLanguages().Count; } }

        public List<SmartCultureInfo> GetSupportedLanguages()
        {
            return Directory.GetFiles(folder, "Language.*.txt")
                .Select(f => new SmartCultureInfo(Path.GetFileNameWithoutExtension(f).Substring("Language.".Length))).ToList();
        }

        /// <summary>The system language when a file exists for it, else null.</summary>
        public SmartCultureInfo GetSupportedSystemLanguage()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return GetSupportedLanguages().FirstOrDefault(c => c.languageCode == code);
        }

        public void ChangeLanguage(SmartCultureInfo cultureInfo) { ChangeLanguage(cultureInfo.languageCode); }
        public void ChangeLanguage(string languageCode)
        {
            RawTextDatabase = File.ReadAllLines(Path.Combine(folder, "Language." + languageCode + ".txt"))
                .Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            LoadedLanguage = languageCode;
            OnChangeLanguage?.Invoke(this);
        }

        public string GetTextValue(string key) { return RawTextDatabase.TryGetValue(key, out string value) ? value : null; }
    }
}
