/*
 * Drives ControllerService end to end through the GamePad stub: a test writes four stick numbers
 * into a temp file, pumps this thread's dispatcher so the controllers' timers can poll it, then
 * compares the ROVDevice motor speeds. xUnit builds a new instance for each test, so the
 * constructor runs before every test, pointing GAMEPAD_FILE at the file and switching
 * EnableControllers back on in the shared store, which a test that turns it off would otherwise
 * leave off.
 */
using System;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Every test writes this one path; xUnit runs the tests of one class one after another, so
        /// no two use it at once.
        /// </summary>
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
            // The stop timer stops itself on its first tick, after 300 ms, and ends the frame;
            // until then the controllers' timers get their ticks.
            stop.Tick += (sender, e) => { stop.Stop(); frame.Continue = false; };
            stop.Start();
            // Blocks, running dispatcher work, until Continue turns false.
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

            float[] speeds = { 0.5f, -1f, 0f, 0.25f };
            // The four numbers come back in order as motor speeds A to D, as the assert checks.
            File.WriteAllText(m_padFile, "0.5 -1 0 0.25");
            RunDispatcher();
            Assert.Equal(speeds, Speeds(device));

            // With no file, ReadAllText throws FileNotFoundException, an IOException, so the stub
            // reports the pad disconnected and the vehicle must keep its last speeds.
            File.Delete(m_padFile);
            RunDispatcher();
            Assert.Equal(speeds, Speeds(device));

            // Unloaded, the service must not pass on the zeros; once it loads again they arrive
            // and all four speeds drop to zero.
            service.OnServiceUnload();
            File.WriteAllText(m_padFile, "0 0 0 0");
            RunDispatcher();
            Assert.Equal(speeds, Speeds(device));
            service.OnServiceLoad();
            RunDispatcher();
            Assert.Equal(new float[4], Speeds(device));
        }

        [Fact]
        public void SettingsSheetSwitchesEveryController()
        {
            ControllerService service = new ControllerService();
            service.AttachController(new ROVDevice());
            service.AttachController(new ROVDevice());

            // A fresh sheet is enough, since every sheet shares the one store.
            new GamePadSettings().EnableControllers = false;
            Assert.All(service.Controllers, controller => Assert.False(controller.Enabled));
            // A service built while controllers are off must hold its vehicle still too, and the
            // later switch-on must reach it.
            ControllerService lateService = new ControllerService();
            ROVDevice late = new ROVDevice();
            lateService.AttachController(late);
            File.WriteAllText(m_padFile, "0.5 -1 0 0.25");
            RunDispatcher();
            Assert.Equal(new float[4], Speeds(late));

            new GamePadSettings().EnableControllers = true;
            Assert.All(service.Controllers.Concat(lateService.Controllers), controller => Assert.True(controller.Enabled));
        }

        [Fact]
        public void DisabledControllerLeavesItsVehicleAlone()
        {
            ControllerService service = new ControllerService();
            ROVDevice held = new ROVDevice();
            ROVDevice driven = new ROVDevice();
            service.AttachController(held);
            service.AttachController(driven);
            // Relies on Controllers keeping attach order, so this is held's controller.
            GamePadController controller = service.Controllers.First();

            controller.Enabled = false;
            File.WriteAllText(m_padFile, "0.5 -1 0 0.25");
            RunDispatcher();
            Assert.Equal(new float[4], Speeds(held));
            Assert.Equal(new float[] { 0.5f, -1f, 0f, 0.25f }, Speeds(driven));

            controller.Enabled = true;
            RunDispatcher();
            Assert.Equal(Speeds(driven), Speeds(held));
        }

        [Fact]
        public void DetachedControllerStopsDrivingItsVehicle()
        {
            ControllerService service = new ControllerService();
            ROVDevice device = new ROVDevice();
            service.AttachController(device);
            GamePadController controller = service.Controllers.First();

            // Detaching must drop the controller from the list and disable it, so the vehicle
            // stays at zero.
            service.DetachController(controller);
            Assert.Empty(service.Controllers);
            Assert.False(controller.Enabled);
            File.WriteAllText(m_padFile, "0.5 -1 0 0.25");
            RunDispatcher();
            Assert.Equal(new float[4], Speeds(device));
        }
    }
}
