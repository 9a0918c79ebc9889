// Stand-in for the AbFlexTrans translation library: reads the translation files in the
// "Languages" folder beside the program; the language saved by Aft.SaveLanguage is the one in
// force at the next start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using AbSettingsKeeper;

namespace AbFlexTrans
{
    public class LanguageInfo
    {
        internal readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public LanguageInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Aft
    {
        internal const string LanguageKey = "AbFlexTrans.Language";

        public void SaveLanguage(SettingsKeeper settingsKeeper, LanguageInfo language)
        {
            settingsKeeper.SetEntry(LanguageKey, language.Name);
        }
    }

    public class LanguageManager
    {
        private readonly List<LanguageInfo> languages = new List<LanguageInfo>();

        public static LanguageManager Instance { get; private set; }

        public LanguageInfo Language { get; private set; }

        public Aft Aft { get; } = new Aft();

        public static void InitializeLanguageManager(SettingsKeeper settingsKeeper)
        {
            Instance = new LanguageManager();
            Instance.CurrentLanguageName = settingsKeeper.GetValue(Aft.LanguageKey, "English");
        }

        private LanguageManager()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                var document = new XmlDocument();
                document.Load(file);
                var language = new LanguageInfo(document.DocumentElement.GetAttribute("Name"));
                foreach (XmlElement text in document.DocumentElement.SelectNodes("Text"))
                    language.Texts[text.GetAttribute("Key")] = text.InnerText;
                languages.Add(language);
            }
        }

        /// <summary>
        /// Setting an unknown name keeps the language in force.
        /// </summary>
        public string CurrentLanguageName
        {
            get { return Language.Name; }
            set { Language = languages.Find(l => l.Name == value) ?? Language ?? languages[0]; }
        }

        public List<LanguageInfo> GetSupportedLanguages()
        {
            return new List<LanguageInfo>(languages);
        }

        public string GetTranslation(string key)
        {
            return GetTranslation(key, key);
        }

        public string GetTranslation(string key, string defaultText)
        {
            string text;
            return Language.Texts.TryGetValue(key, out text) ? text : defaultText;
        }
    }
}
