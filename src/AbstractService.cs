/*
 * Base for services: ServiceName is the runtime type's name, IsServiceReady is set only by
 * subclasses, and constructing one registers it with the given ServiceHelper.
 */
namespace TellaDor.Services
{
    public abstract class AbstractService : IService
    {
        public string ServiceName { get { return GetType().Name; } }
        public bool IsServiceReady { get; protected set; }

        public abstract event ServiceReady OnServiceReady;
        public abstract event ServiceInitializationFailed OnServiceFailed;

        protected AbstractService(ServiceHelper serviceHelper)
        {
            serviceHelper.AddInstance(this);
        }
    }
}
