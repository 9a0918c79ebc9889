// Stand-in for the AbSettingsKeeper library: a settings store kept in an XML file under the
// user's application-data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace AbSettingsKeeper
{
    public class SettingEntry
    {
        public SettingEntry(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        /// <summary>
        /// The value read as a date, or null when it is not one.
        /// </summary>
        public DateTime? DateValue
        {
            get
            {
                DateTime date;
                if (DateTime.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
                    return date;
                return null;
            }
        }
    }

    public class SettingsKeeper
    {
        private readonly string fileName;
        private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        public SettingsKeeper(string applicationName)
        {
            fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), applicationName, "Settings.xml");
            if (!File.Exists(fileName))
                return;
            var document = new XmlDocument();
            document.Load(fileName);
            foreach (XmlElement entry in document.SelectNodes("Settings/Entry"))
                entries[entry.GetAttribute("Key")] = entry.GetAttribute("Value");
        }

        public SettingEntry GetEntry(string key)
        {
            lock (entries)
            {
                string value;
                return entries.TryGetValue(key, out value) ? new SettingEntry(value) : null;
            }
        }

        public string GetValue(string key, string defaultValue)
        {
            SettingEntry entry = GetEntry(key);
            return entry == null ? defaultValue : entry.Value;
        }

        /// <summary>
        /// Stores the value as text (a date in round-trip form) and writes the file at once.
        /// </summary>
        public void SetEntry(string key, object value)
        {
            string text = value is DateTime ? ((DateTime)value).ToString("o", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            lock (entries)
            {
                entries[key] = text;
                var document = new XmlDocument();
                XmlElement root = document.CreateElement("Settings");
                document.AppendChild(root);
                foreach (var pair in entries)
                {
                    XmlElement entry = document.CreateElement("Entry");
                    entry.SetAttribute("Key", pair.Key);
                    entry.SetAttribute("Value", pair.Value);
                    root.AppendChild(entry);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                document.Save(fileName);
            }
        }
    }
}
