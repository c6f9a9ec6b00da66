using System;
using System.IO;
using System.Windows.Threading;

using EngineRoom.Controller.Gamepad;
using EngineRoom.Devices;
using Xunit;

namespace EngineRoom.Tests
{
    /// <summary>
    /// One class, since the settings store is shared by the whole test process
    /// </summary>
    public class ControllerServiceTests
    {
        private string m_padFile = Path.Combine(Path.GetTempPath(), "engineroom-pad.txt");

        public ControllerServiceTests()
        {
            Environment.SetEnvironmentVariable("GAMEPAD_FILE", m_padFile);
            new GamePadSettings().EnableControllers = true;
        }

        /// <summary>
        /// Runs this thread's dispatcher, and so the controllers' timers, for a while
        /// </summary>
        private static void RunDispatcher()
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer stop = new DispatcherTimer();
            stop.Interval = TimeSpan.FromMilliseconds(300);
            stop.Tick += (sender, e) => { stop.Stop(); frame.Continue = false; };
            stop.Start();
            Dispatcher.PushFrame(frame);
        }

        private static float[] Speeds(ROVDevice device)
        {
            return new float[] { device.MotorSpeedA, device.MotorSpeedB, device.MotorSpeedC, device.MotorSpeedD };
        }

        [Fact]
        public void VehicleFollowsThePadAndKeepsItsSpeedsWhenUnplugged()
        {
            ControllerService service = new ControllerService();
            service.OnServiceLoad();
            ROVDevice device = new ROVDevice();
            service.AttachController(device);

            File.WriteAllText(m_padFile, "0.5 -1 0 0.25");
            RunDispatcher();
            Assert.Equal(new float[] { 0.5f, -1f, 0f, 0.25f }, Speeds(device));

            File.Delete(m_padFile);
            RunDispatcher();
            Assert.Equal(new float[] { 0.5f, -1f, 0f, 0.25f }, Speeds(device));
        }
    }
}
