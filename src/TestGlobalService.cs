/*
 * Service whose global initialization does nothing but pass fixed arguments and a message to
 * ErrorHandler.RaiseError. Its ready and failure events are overridden but never raised in this
 * class.
 */
using TellaDor.Exceptions;
using UnityEngine;

namespace TellaDor.Services
{
    public class TestGlobalService : AbstractService, IGlobalService
    {
        private ErrorHandler errorHandler;

        public TestGlobalService(ServiceHelper serviceHelper, ErrorHandler errorHandler)
            : base(serviceHelper)
        {
            this.errorHandler = errorHandler;
        }

        public override event ServiceReady OnServiceReady;

        public override event ServiceInitializationFailed OnServiceFailed;

        public void GlobalInitialization()
        {
            errorHandler.RaiseError(999999, 1, "test init error");
        }
    }
}
