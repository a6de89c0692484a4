/*
 * Tests ContextService using a Person double that counts resets and an Output double that records
 * each write as name=value, with string writes tagged text:. xUnit builds a new instance for each
 * test, so every test starts with a fresh context and empty records. The tests cover readiness,
 * parameter validation and copying, variable storage, what LoadingSimulation writes, and what
 * Clear resets.
 */
using System.Collections.Generic;
using ExternalSignals;
using TellaDor.AppModel;
using TellaDor.Services;
using Xunit;

public class ContextServiceTests
{
    /// <summary>
    /// One class serves as both student and instructor, but the test class creates two instances,
    /// so their reset counts stay separate.
    /// </summary>
    private class Person : IStudent, IInstructor
    {
        public int Resets;
        public void Reset() { Resets++; }
    }

    private class Output : IOutputService
    {
        public List<string> Writes = new List<string>();
        /// <summary>
        /// The text: tag lets the assertions tell the string overload apart from the float one.
        /// </summary>
        public void WriteValue(BabelSignal signal, string value) { Writes.Add(signal.Name + "=text:" + value); }
        public void WriteValue(BabelSignal signal, float value) { Writes.Add(signal.Name + "=" + value); }
    }

    private readonly Person _student = new Person();
    private readonly Person _instructor = new Person();
    private readonly Output _output = new Output();
    private readonly ContextService _context;

    public ContextServiceTests()
    {
        _context = new ContextService(_student, _instructor, _output);
    }

    [Fact]
    public void GlobalInitializationMakesItReady()
    {
        // The handler keeps the sender so the test can check that it is the context itself.
        IService ready = null;
        _context.OnServiceReady += service => ready = service;
        _context.GlobalInitialization();
        Assert.True(_context.IsServiceReady);
        Assert.Same(_context, ready);
    }

    [Fact]
    public void ValidateParametersIgnoresEmptyAndKeepsTheOthers()
    {
        int validated = 0;
        _context.OnExerciseParametersValidated += () => validated++;
        // An empty dictionary must neither make the parameters valid nor raise the event.
        _context.ValidateParameters(new Dictionary<string, string>());
        Assert.False(_context.ExerciseParametersAreValid());
        Assert.Equal(0, validated);

        var given = new Dictionary<string, string> { { "speed", "50" } };
        _context.ValidateParameters(given);
        Assert.True(_context.ExerciseParametersAreValid());
        Assert.Equal(1, validated);
        Assert.Equal("50", _context.OriginalExerciseParameteres["speed"]);
        Assert.Equal("50", _context.ModifiedExerciseParameteres["speed"]);
        // Editing the modified set must leave the original unchanged, so the two have to be
        // separate copies.
        _context.ModifiedExerciseParameteres["speed"] = "30";
        Assert.Equal("50", _context.OriginalExerciseParameteres["speed"]);
        // Clear must not empty the caller's dictionary, so the context keeps its own copies rather
        // than the one passed in.
        _context.Clear();
        Assert.Equal("50", given["speed"]);
    }

    [Fact]
    public void VariablesAreReadBackUntilCleared()
    {
        _context.SetVariableValue("lane", 2);
        Assert.Equal(2, _context.GetVariableValue<int>("lane"));
        // An unknown name reads back as the type's default (null for string) rather than throwing.
        Assert.Null(_context.GetVariableValue<string>("unknown"));
        _context.ClearVariable("lane");
        // A cleared variable reads back as the default, 0 for int.
        Assert.Equal(0, _context.GetVariableValue<int>("lane"));
    }

    [Fact]
    public void LoadingSimulationWritesOnlyBoundVariables()
    {
        _context.SetVariableValue("weather", "rain", new BabelSignal("Weather"));
        _context.SetVariableValue("night", true, new BabelSignal("Night"));
        _context.SetVariableValue("fog", false, new BabelSignal("Fog"));
        _context.SetVariableValue("traffic", 3f, new BabelSignal("Traffic"));
        _context.SetVariableValue("lanes", 2, new BabelSignal("Lanes"));
        _context.SetVariableValue("unbound", 4f);
        _context.LoadingSimulation();
        // The expected writes follow the order the variables were set; unbound is absent because
        // it has no signal, and bools and ints go through the float overload: Night=1, Fog=0,
        // Lanes=2.
        Assert.Equal(new[] { "Weather=text:rain", "Night=1", "Fog=0", "Traffic=3", "Lanes=2" }, _output.Writes);
    }

    [Fact]
    public void ClearResetsPeopleAndEmptiesTheContext()
    {
        _context.SetVariableValue("traffic", 3f, new BabelSignal("Traffic"));
        _context.ValidateParameters(new Dictionary<string, string> { { "speed", "50" } });
        // Statistics are written straight into the exposed collection, so Clear must empty that
        // collection as well.
        _context.CurrentExerciseStatistics["time"] = "10";
        _context.Clear();
        Assert.Equal(1, _student.Resets);
        Assert.Equal(1, _instructor.Resets);
        Assert.Equal(0f, _context.GetVariableValue<float>("traffic"));
        Assert.Empty(_context.OriginalExerciseParameteres);
        Assert.Empty(_context.ModifiedExerciseParameteres);
        Assert.Empty(_context.CurrentExerciseStatistics);
        Assert.False(_context.ExerciseParametersAreValid());
        // After Clear no bound variable is left, so LoadingSimulation writes nothing.
        _context.LoadingSimulation();
        Assert.Empty(_output.Writes);

        // A context with a null instructor must still reset the student on Clear without throwing,
        // which raises the student's count to 2.
        new ContextService(_student, null, _output).Clear();
        Assert.Equal(2, _student.Resets);
    }
}
