namespace EngineRoom.Services
{
    /// <summary>
    /// Base class of the services; a service extends the load and unload callbacks
    /// </summary>
    public abstract class AbstractService
    {
        /// <summary>
        /// Callback that's triggered when the service is started
        /// </summary>
        public virtual bool OnServiceLoad()
        {
            return true;
        }

        /// <summary>
        /// Callback that's triggered when the service is stopped
        /// </summary>
        public virtual bool OnServiceUnload()
        {
            return true;
        }
    }
}
