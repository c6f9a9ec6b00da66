using System;

using System.Windows;
using System.Windows.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using EngineRoom.Devices;

namespace EngineRoom.Controller.Gamepad
{
    /// <summary>
    /// This class polls the gamepad state and updates the
    /// ROV accordingly
    /// </summary>
    public class GamePadController
    {
        private ROVDevice m_device = null;

        private DispatcherTimer m_timer = new DispatcherTimer();    // Timer causes us to do something on some interval

        public GamePadController(ROVDevice device)
        {
            m_device = device;
            m_timer.IsEnabled = false;
            // The interval is 50 milliseconds, so the sticks are sampled about 20 times a second.
            m_timer.Interval = new TimeSpan(0, 0, 0, 0, 50); 
            m_timer.Tick += new EventHandler(timer_Tick);
            // Polling starts at once here; callers who must respect the settings sheet set Enabled
            // right after constructing.
            m_timer.Start();    // Start the timer
        }

        /// <summary>
        /// Enable or disable polling of the controller
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_timer.IsEnabled;
            }
            set
            {
                // Skips the write when the state already matches, so repeated settings changes
                // leave a running timer untouched.
                if (Enabled == value)
                    return;

                m_timer.IsEnabled = value;
            }
        }

        /// <summary>
        /// Tick event every 50ms to query for gamepad input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Only the first player's controller is read, so every attached vehicle follows the
            // same pad.
            GamePadState state = GamePad.GetState(PlayerIndex.One);

            // When the pad is unplugged the motors keep their last speeds rather than being
            // zeroed.
            if (state.IsConnected)  // Only process if a device is connected
            {
                // Each stick axis runs from -1 to 1 and is passed straight through, unscaled, as a
                // motor speed.
                m_device.MotorSpeedA = state.ThumbSticks.Left.X;
                m_device.MotorSpeedB = state.ThumbSticks.Left.Y;
                m_device.MotorSpeedC = state.ThumbSticks.Right.X;
                m_device.MotorSpeedD = state.ThumbSticks.Right.Y;
            }
        }

    }
}
