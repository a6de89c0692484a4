/*
 * Defines the service contract: every service has a name and a ready flag and raises ServiceReady
 * or ServiceInitializationFailed, passing itself as the sender. Global services start through
 * GlobalInitialization, while scene services have InitializeInScene, OnExerciseEndInScene and
 * FinalizeInScene. IOutputService writes values out under a BabelSignal, either as text or as a
 * float.
 */
using ExternalSignals;

namespace TellaDor.Services
{
    public delegate void ServiceReady(IService service);

    public delegate void ServiceInitializationFailed(IService service, ServiceInitFailEvent failEvent);

    public interface IService
    {
        string ServiceName { get; }
        bool IsServiceReady { get; }

        event ServiceReady OnServiceReady;
        event ServiceInitializationFailed OnServiceFailed;
    }

    public interface IGlobalService : IService
    {
        void GlobalInitialization();
    }

    public interface ISceneService : IService
    {
        void InitializeInScene(IExerciseConfiguration exerciseConfiguration);
        void OnExerciseEndInScene();
        void FinalizeInScene();
    }

    public interface IContextService : IGlobalService
    {
    }

    public interface IVehicleDatabaseService : IGlobalService
    {
    }

    public interface IExerciseConfiguration
    {
    }

    public interface IOutputService
    {
        void WriteValue(BabelSignal signal, string value);
        void WriteValue(BabelSignal signal, float value);
    }
}
