// Plays the host's part: the engine's scene (a GameObject with the vehicle database) and the app's container
// (ContextService, ServiceHelper, ErrorHandler and the test services), then runs each job once.
using System;
using System.Collections.Generic;
using System.Reflection;
using ExternalSignals;
using TellaDor.AppModel;
using TellaDor.Exceptions;
using TellaDor.Services;
using UnityEngine;
using VehicleDatabase.DataModel;
using VehicleFactory;

// The container's part
var context = new ContextService(new Student(), new Instructor(), new Output());
// Both handlers are attached before GlobalInitialization, the call the tests expect to raise
// OnServiceReady with the context itself.
context.OnServiceReady += service => Console.WriteLine("ready: " + service.ServiceName);
context.OnExerciseParametersValidated += () => Console.WriteLine("parameters validated");
context.GlobalInitialization();

// An empty dictionary is expected to count as no parameters: validity stays false and
// OnExerciseParametersValidated is not raised, so the next line prints False.
context.ValidateParameters(new Dictionary<string, string>());
Console.WriteLine("empty parameters valid: " + context.ExerciseParametersAreValid());
// A non-empty set is expected to be validated and kept both as the original and as a separate
// modified copy, so this time the event fires and validity prints True.
context.ValidateParameters(new Dictionary<string, string> { { "speed", "50" }, { "route", "city" } });
Console.WriteLine("parameters valid: " + context.ExerciseParametersAreValid() + ", modified: "
    + string.Join(", ", context.ModifiedExerciseParameteres));

// Only variables given a BabelSignal are written out by LoadingSimulation: strings through the
// string overload, and bools and numbers through the float overload, so the output shows Weather =
// "rain", Night = 1 and Traffic = 3.
context.SetVariableValue("weather", "rain", new BabelSignal("Weather"));
context.SetVariableValue("night", true, new BabelSignal("Night"));
context.SetVariableValue("traffic", 3f, new BabelSignal("Traffic"));
// With no signal, attempt is only stored and is never written out.
context.SetVariableValue("attempt", 2);
// The tests expect unknown and cleared names to read back as the type's default rather than throw,
// so unknown prints 0 here.
Console.WriteLine("weather: " + context.GetVariableValue<string>("weather") + ", attempt: "
    + context.GetVariableValue<int>("attempt") + ", unknown: " + context.GetVariableValue<int>("unknown"));
context.ClearVariable("attempt");
Console.WriteLine("attempt after ClearVariable: " + context.GetVariableValue<int>("attempt"));
// LoadingSimulation has to run before Clear, because once the variables are cleared it writes
// nothing.
context.LoadingSimulation();
// Clear is expected to call Reset on both the student and the instructor, so "student reset" and
// "instructor reset" print here.
context.Clear();
Console.WriteLine("after Clear, weather: " + context.GetVariableValue<string>("weather") + ", parameters valid: "
    + context.ExerciseParametersAreValid());

// The engine's part
var gameObject = new GameObject();
// Only car and truck are menu keys (car, truck, motorbike), so tractor (id 2) is expected to be
// left out of UserVehicles.
var dataModelManager = gameObject.AddComponent<DataModelManager>();
dataModelManager.userData = new UserData
{
    userVehicles = new List<UserVehicle>
    {
        new UserVehicle { id = 1, key = "car" },
        new UserVehicle { id = 2, key = "tractor" },
        new UserVehicle { id = 3, key = "truck" }
    }
};
// The pieces collection shares the GameObject with the service, which is expected to return it as
// PiecesCollection.
gameObject.AddComponent<VehiclePiecesCollection>();
var vehicles = gameObject.AddComponent<VehicleDatabaseService>();
// dataModelManager is a non-public instance field of the service and is set by reflection; if that
// field were renamed, GetField would return null and the SetValue call would throw.
typeof(VehicleDatabaseService).GetField("dataModelManager", BindingFlags.NonPublic | BindingFlags.Instance)
    .SetValue(vehicles, dataModelManager);
vehicles.OnServiceReady += service => Console.WriteLine("ready: " + service.ServiceName);
vehicles.GlobalInitialization();
// Prints car, truck: the kept vehicles in user-data order.
Console.WriteLine("user vehicles: " + string.Join(", ", vehicles.UserVehicles.ConvertAll(h => h.UserVehicle.key)));
Console.WriteLine("by menu key truck: id " + vehicles.GetByMenuKey("truck").UserVehicle.id + ", by id 1: "
    + vehicles.GetById(1).UserVehicle.key + ", menu key of id 3: " + vehicles.GetMenuKeyFromId(3));
// Id 2 was left out, so GetById gives null, and the check avoids dereferencing it.
Console.WriteLine("by id 2 (no menu key): " + (vehicles.GetById(2) == null ? "null" : "found"));
Console.WriteLine("pieces collection found: " + (vehicles.PiecesCollection != null));

// The test services
var serviceHelper = new ServiceHelper();
// All three services are built with the same serviceHelper, so the counts printed below add up the
// constructions of each type.
var errorHandler = new ErrorHandler();
var testGlobal = new TestGlobalService(serviceHelper, errorHandler);
var testScene = new TestSceneService(serviceHelper, errorHandler);
// secondScene is only constructed so that it is counted; it is never initialized.
var secondScene = new TestSceneService(serviceHelper, errorHandler);
// Each of these two initializations is expected to log "Error 999999 (level 1): test init error"
// to standard error.
testGlobal.GlobalInitialization();
testScene.InitializeInScene(null);
// Expected: 1 TestGlobalService instance, 2 TestSceneService instances (testScene and
// secondScene), and True, because a scene service existed before secondScene.
Console.WriteLine(testGlobal.ServiceName + " instances: " + serviceHelper.GetInstanceCounter(testGlobal)
    + ", " + testScene.ServiceName + " instances: " + serviceHelper.GetInstanceCounter(testScene)
    + ", second scene service instanced previously: " + serviceHelper.HasBeenInstancedPreviously(secondScene));

class Student : IStudent
{
    public void Reset() { Console.WriteLine("student reset"); }
}

class Instructor : IInstructor
{
    public void Reset() { Console.WriteLine("instructor reset"); }
}

class Output : IOutputService
{
    /// <summary>
    /// Quoting the string overload's value keeps text apart from the values written through the
    /// float overload.
    /// </summary>
    public void WriteValue(BabelSignal signal, string value) { Console.WriteLine("write " + signal.Name + " = \"" + value + "\""); }
    public void WriteValue(BabelSignal signal, float value) { Console.WriteLine("write " + signal.Name + " = " + value); }
}
