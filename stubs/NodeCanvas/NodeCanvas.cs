// Stand-in for NodeCanvas (a visual scripting package; not here): a Blackboard of named variables
// that Instantiate copies, a Graph base class standing in for a graph asset (the example subclasses
// it with the behaviour the code implies), and FSMOwner, which runs its graph every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas.Framework
{
    [Serializable]
    public class Variable
    {
        [SerializeField] private string mName;
        [SerializeField] private object mValue;

        public Variable(string name, object value)
        {
            mName = name;
            mValue = value;
        }

        public string name => mName;
        public object value { get => mValue; set => mValue = value; }
    }

    public class Blackboard : MonoBehaviour
    {
        [SerializeField] private List<Variable> mVariables = new List<Variable>();

        /// <summary>The variable of that name, or null when there is none.</summary>
        public Variable GetVariable(string name) => mVariables.Find(v => v.name == name);

        /// <summary>The value as T (numbers converted); default when absent or of another type.</summary>
        public T GetValue<T>(string name)
        {
            object value = GetVariable(name)?.value;
            if (value is T t)
            {
                return t;
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)) && !(value is string))
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            return default(T);
        }

        /// <summary>Sets the value, adding the variable when absent.</summary>
        public Variable SetValue(string name, object value)
        {
            Variable variable = GetVariable(name);
            if (variable is null)
            {
                variable = new Variable(name, value);
                mVariables.Add(variable);
            }
            variable.value = value;
            return variable;
        }
    }

    /// <summary>
    /// What a graph asset would do, written as code: started once, then updated every frame while
    /// it runs.
    /// </summary>
    [Serializable]
    public abstract class Graph
    {
        public virtual void OnGraphStarted(Component agent, Blackboard blackboard)
        {
        }

        public virtual void OnGraphUpdate(Component agent, Blackboard blackboard)
        {
        }

        public virtual void OnGraphPaused(Component agent, Blackboard blackboard)
        {
        }
    }
}

namespace NodeCanvas.StateMachines
{
    using NodeCanvas.Framework;

    /// <summary>
    /// Runs its behaviour: StartBehaviour starts it (OnGraphStarted) or resumes it, then
    /// OnGraphUpdate runs every frame while the owner is active and enabled. Disabling the owner
    /// stops the graph, as NodeCanvas does by default.
    /// </summary>
    public class FSMOwner : MonoBehaviour
    {
        public Graph behaviour;

        private bool mRunning;
        private bool mPaused;

        public void StartBehaviour()
        {
            if (mRunning && !mPaused)
            {
                return;
            }
            bool resume = mRunning;
            mRunning = true;
            mPaused = false;
            if (!resume)
            {
                behaviour?.OnGraphStarted(this, GetComponent<Blackboard>());
            }
        }

        public void PauseBehaviour()
        {
            if (mRunning && !mPaused)
            {
                mPaused = true;
                behaviour?.OnGraphPaused(this, GetComponent<Blackboard>());
            }
        }

        public void StopBehaviour()
        {
            mRunning = false;
            mPaused = false;
        }

        private void Update()
        {
            if (mRunning && !mPaused)
            {
                behaviour?.OnGraphUpdate(this, GetComponent<Blackboard>());
            }
        }

        private void OnDisable() => StopBehaviour();
    }
}
