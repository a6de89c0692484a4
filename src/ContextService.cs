/*
 * Holds the state of the current exercise session: the student and instructor, exercise
 * parameters, statistics, configuration and a store of values keyed by name. ValidateParameters
 * copies incoming parameters into both the original and modified sets and raises
 * OnExerciseParametersValidated, and Clear empties the session again. Values stored with
 * SetVariableValue and a BabelSignal are also kept per signal. LoadingSimulation later writes each
 * of those to the output service as a string or a float.
 */
using System;
using TellaDor.Services.Infraction;
using TellaDor.Platform.ApiModel.Get;
using TellaDor.Utils;
using UnityEngine;
using Zenject;
using System.Collections.Generic;
using TellaDor.AppModel;

using ExternalSignals;

namespace TellaDor.Services
{
    public class ContextService : IContextService
    {
        private IOutputService _outputService;

        public IInstructor CurrentInstructor { get; }
        public IStudent CurrentStudent { get; }

        public string ServiceName { get { return this.GetType().ToString(); } }
        public bool IsServiceReady { get; private set; }

        public event ServiceReady OnServiceReady;
        public event ServiceInitializationFailed OnServiceFailed;
        public event Action OnExerciseParametersValidated;

        private Dictionary<string, string> _OriginalExerciseParameteres = null;
        public Dictionary<string, string> OriginalExerciseParameteres
        {
            get { return _OriginalExerciseParameteres ?? (_OriginalExerciseParameteres = new Dictionary<string, string>()); }
            // Each backing dictionary gets its own copy of value, so later edits to the modified
            // set or to the caller's dictionary leave the original set unchanged; a null value
            // throws ArgumentNullException from the Dictionary constructor.
            private set
            {
                _OriginalExerciseParameteres = new Dictionary<string, string>(value);
                _ModifiedExerciseParameteres = new Dictionary<string, string>(value);
            }
        }

        private Dictionary<string, string> _ModifiedExerciseParameteres = null;
        public Dictionary<string, string> ModifiedExerciseParameteres
        {
            get { return _ModifiedExerciseParameteres ?? (_ModifiedExerciseParameteres = new Dictionary<string, string>()); }
            // Unlike the original set, assigning here keeps the given reference, so Clear later
            // empties that same dictionary for every holder of it.
            set { _ModifiedExerciseParameteres = value; }
        }

        private Dictionary<string, string> _CurrentExerciseStatistics = null;

        public Dictionary<string, string> CurrentExerciseStatistics
        {
            get { return _CurrentExerciseStatistics ?? (_CurrentExerciseStatistics = new Dictionary<string, string>()); }
            set { _CurrentExerciseStatistics = value; }
        }

        private string _XmlStatistics;

        public string XmlStatistics
        {
            get { return _XmlStatistics; }
            set { _XmlStatistics = value; }
        }

        private IExerciseConfiguration _CurrentExerciseConfiguration = null;

        public IExerciseConfiguration CurrentExerciseConfiguration
        {
            get { return _CurrentExerciseConfiguration; }
            set { _CurrentExerciseConfiguration = value; }
        }

        private SimulatorInfo _CurrentSimulatorInfo = null;
        public SimulatorInfo CurrentSimulatorInfo
        {
            get { return _CurrentSimulatorInfo; }
            set { _CurrentSimulatorInfo = value; }
        }

        public InfractionData[] ExerciseInfractions { get; set; }
        public ExercisePoints ExercisePoints { get; set; }

        //Variables to Implementation
        private Dictionary<string, object> _variables = new Dictionary<string, object>();
        //Variables to output service
        private Dictionary<BabelSignal, object> _variablesToBabel = new Dictionary<BabelSignal, object>();


        /// <summary>
        /// InjectOptional lets the instructor be null, which Clear handles with a null-conditional
        /// call.
        /// </summary>
        public ContextService(IStudent student, [InjectOptional] IInstructor instructor, IOutputService outputService)
        {
            CurrentStudent = student;
            CurrentInstructor = instructor;

            _outputService = outputService;
        }

        public void GlobalInitialization()
        {
            IsServiceReady = true;
            if (OnServiceReady != null)
                OnServiceReady(this);
        }

        public bool ExerciseParametersAreValid()
        {
            return parametersValidated;
        }

        private bool parametersValidated = false;

        /// <summary>
        /// An empty dictionary is ignored, leaving the validated flag and the event untouched, and
        /// a null one throws at the Count check. Calling again with new parameters replaces both
        /// sets and raises the event again.
        /// </summary>
        public void ValidateParameters(Dictionary<string, string> parameters)
        {
            if (parameters.Count == 0)
                return;

            OriginalExerciseParameteres = parameters;
            parametersValidated = true;

            if (ObjectUtil.IsNotNull(OnExerciseParametersValidated))
                OnExerciseParametersValidated();
        }

        /// <summary>
        /// Empties the session's collections in place and drops validation, but leaves
        /// configuration, simulator info, XmlStatistics, infractions and points as they are.
        /// </summary>
        public void Clear()
        {
            CurrentStudent?.Reset();
            CurrentInstructor?.Reset();
            _variables.Clear();
            _variablesToBabel.Clear();

            _OriginalExerciseParameteres?.Clear();
            _CurrentExerciseStatistics?.Clear();
            _ModifiedExerciseParameteres?.Clear();
            parametersValidated = false;
        }

        /// <summary>
        /// Removes only the plain store entry; a value also set for a BabelSignal stays in that map
        /// and is still written by LoadingSimulation.
        /// </summary>
        public void ClearVariable(string var)
        {
            if (_variables.ContainsKey(var))
            {
                _variables.Remove(var);
            }
        }

        /// <summary>
        /// A missing name gives default(T). A stored value of another type, such as an int read as
        /// float, throws InvalidCastException because the cast unboxes.
        /// </summary>
        public T GetVariableValue<T>(string name)
        {
            if (_variables.ContainsKey(name))
                return (T)_variables[name];
            else
                return default(T);
        }

        /// <summary>
        /// Setting the same signal again overwrites its earlier value, so only the latest value per
        /// signal is written out.
        /// </summary>
        public void SetVariableValue<T>(string name, T value, BabelSignal babelSignal = null)
        {
            _variables[name] = value;

            if (babelSignal != null)
                _variablesToBabel[babelSignal] = value;
        }


        /// <summary>
        /// Null values are skipped and bools become 1f or 0f. Any other non-string goes through
        /// Convert.ToSingle, so an int 3 is written as 3f, and a type that Convert cannot turn into
        /// a float throws.
        /// </summary>
        public void LoadingSimulation()
        {
            foreach (var variable in _variablesToBabel)
            {
                if (variable.Value != null)
                {
                    if (variable.Value is string)
                    {
                        _outputService.WriteValue(variable.Key, variable.Value.ToString());
                    }
                    else if (variable.Value is bool)
                    {
                        _outputService.WriteValue(variable.Key, ((bool)variable.Value) ? 1f : 0f);
                    }
                    else if (variable.Value != null)
                    {
                        _outputService.WriteValue(variable.Key, Convert.ToSingle(variable.Value));
                    }
                }
            }
        }
    }
}
