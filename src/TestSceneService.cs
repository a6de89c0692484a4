/*
 * Scene service whose scene initialization only passes fixed arguments to ErrorHandler.RaiseError.
 * Exercise end and finalization do nothing.
 */
using TellaDor.Exceptions;
using UnityEngine;

namespace TellaDor.Services
{
    public class TestSceneService : AbstractService, ISceneService
    {
        private ErrorHandler errorHandler;

        public TestSceneService(ServiceHelper serviceHelper, ErrorHandler errorHandler) : base(serviceHelper)
        {
            this.errorHandler = errorHandler;
        }

        public void InitializeInScene(IExerciseConfiguration exerciseConfiguration)
        {
            errorHandler.RaiseError(999999, 1, "test init error");
        }

        public void OnExerciseEndInScene() { }

        public void FinalizeInScene() { }

        /// <summary>
        /// These overrides are never raised here, so subscribers get no ready or failure
        /// notification from this class.
        /// </summary>
        public override event ServiceReady OnServiceReady;

        public override event ServiceInitializationFailed OnServiceFailed;
    }
}
