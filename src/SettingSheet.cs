using System.Collections.Generic;
using System.ComponentModel;

namespace EngineRoom.Settings
{
    /// <summary>
    /// A sheet of named settings. Every sheet shares one store, keyed by the full key, so a
    /// change made through one sheet reaches every sheet that holds the key.
    /// </summary>
    public class SettingSheet : INotifyPropertyChanged
    {
        private static Dictionary<string, string> m_values = new Dictionary<string, string>();
        private static List<SettingSheet> m_sheets = new List<SettingSheet>();

        private Dictionary<string, string> m_names = new Dictionary<string, string>();    // Setting name by key

        public event PropertyChangedEventHandler PropertyChanged;

        public SettingSheet()
        {
            m_sheets.Add(this);
        }

        /// <summary>
        /// Adds a setting to the sheet; the default is stored only where the store holds no value yet
        /// </summary>
        protected void AddSetting(string name, string key, string defaultValue)
        {
            m_names[key] = name;
            if (!m_values.ContainsKey(key))
                m_values[key] = defaultValue;
        }

        protected string Get(string key)
        {
            return m_values[key];
        }

        /// <summary>
        /// Stores the value and tells every sheet that holds the key, under the setting's name
        /// </summary>
        protected void Set(string key, string value)
        {
            m_values[key] = value;

            foreach (SettingSheet sheet in m_sheets)
            {
                string name;
                if (sheet.m_names.TryGetValue(key, out name) && sheet.PropertyChanged != null)
                    sheet.PropertyChanged(sheet, new PropertyChangedEventArgs(name));
            }
        }
    }
}
