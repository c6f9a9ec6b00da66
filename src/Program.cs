using System.Windows.Threading;

using EngineRoom.Devices;

namespace EngineRoom.Controller.Gamepad
{
    /// <summary>
    /// Starts the gamepad service with one vehicle attached
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            ControllerService service = new ControllerService();
            service.OnServiceLoad();
            service.AttachController(new ROVDevice());

            Dispatcher.Run();   // The controllers' timers tick on this thread's dispatcher
        }
    }
}
