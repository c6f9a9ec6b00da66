using System.Collections.Generic;
using EngineRoom.Services;
using EngineRoom.Devices;

namespace EngineRoom.Controller.Gamepad
{
    /// <summary>
    /// This is the gamepad service and keeps track of the attached controllers
    /// </summary>
    public class ControllerService : AbstractService
    {
        // A few settings
        private GamePadSettings m_settings = new GamePadSettings();
        private List<GamePadController> m_controllers = new List<GamePadController>();



        public ControllerService()
            : base()
        {
            m_settings.PropertyChanged += OnSettingChanged;
        }

        /// <summary>
        /// Callback when any setting in the sheet changes
        /// </summary>
        private void OnSettingChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The check compares against the literal name "EnableControllers", so renaming that
            // property silently stops live updates.
            if (e.PropertyName == "EnableControllers")
            {
                foreach(GamePadController controller in Controllers)
                {
                    // Every attached controller follows the sheet, including ones a caller enabled
                    // or disabled by hand.
                    controller.Enabled = m_settings.EnableControllers;
                }
            }
        }


        /// <summary>
        /// Callback that's triggered when the Gamepad service is started
        /// </summary>
        public override bool OnServiceLoad()
        {
            bool bSuccess = base.OnServiceLoad();

            foreach(GamePadController controller in Controllers)
            {
                controller.Enabled = m_settings.EnableControllers;
            }

            return bSuccess;
        }

        /// <summary>
        /// Callback that's triggered when the service is stopped
        /// </summary>
        public override bool OnServiceUnload()
        {
            foreach(GamePadController controller in Controllers)
            {
                controller.Enabled = false;
            }

            return base.OnServiceUnload();
        }

        public IEnumerable<GamePadController> Controllers { get { return m_controllers; } }

        public void AttachController(ROVDevice device)
        {
            GamePadController controller = new GamePadController(device);
            // Applied immediately, since the constructor has already started the timer.
            controller.Enabled = m_settings.EnableControllers;

            m_controllers.Add(controller);
        }

        /// <summary>
        /// Disabling before removal stops the timer, which would otherwise keep driving the vehicle
        /// after the service forgets the controller.
        /// </summary>
        public void DetachController(GamePadController controller)
        {
            controller.Enabled = false;
            m_controllers.Remove(controller);
        }


    }
}
