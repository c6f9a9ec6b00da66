/*
 * Holds one gamepad on/off setting, stored as text under a fixed key and exposed as a Boolean that
 * is converted on every read and write.
 */
using System;

using EngineRoom.Settings;

namespace EngineRoom.Controller.Gamepad
{
    /// <summary>
    /// A set of settings for the Gamepad controllers
    /// </summary>
    public class GamePadSettings : SettingSheet
    {
        private static string m_enableControllerSetting = "GamePadSettings.EnableControllers";

        public GamePadSettings()
        {
            AddSetting("EnableControllers", m_enableControllerSetting, "true");
        }

        public Boolean EnableControllers
        {
            // Boolean.Parse accepts "true"/"false" in any case, so the "true" default and the
            // setter's "True"/"False" both parse back; any other stored text throws a
            // FormatException.
            get { return Boolean.Parse(Get(m_enableControllerSetting)); }
            set { Set(m_enableControllerSetting, value.ToString()); }
        }
    }
}
