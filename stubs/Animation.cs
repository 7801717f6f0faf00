// Stand-in for the engine, not the engine: an animator with parameters, a current state, and the
// state machine behaviours that a state holds. Controller files are not written: the start adds
// the states, each with how long it lasts and the state it then goes to.
using System.Collections.Generic;

namespace UnityEngine
{
    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        public AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string name) => name == this.name;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The current state on layer 0; null until the first frame enters the default.</summary>
        public string state { get; private set; }
        readonly Dictionary<string, (float length, string next, StateMachineBehaviour[] behaviours)> states =
            new Dictionary<string, (float, string, StateMachineBehaviour[])>();
        string defaultState;
        float time;

        /// <summary>A length of 0 keeps the state until it is played away; the first state added is the default.</summary>
        public void AddState(string name, float length = 0, string next = null, params StateMachineBehaviour[] behaviours)
        {
            states[name] = (length, next, behaviours);
            defaultState ??= name;
        }

        public void Play(string stateName)
        {
            if (!states.ContainsKey(stateName))
            {
                Debug.LogWarning($"Animator.GotoState: State could not be found: {stateName} on {name}");
                return;
            }
            if (state != null)
                foreach (var b in states[state].behaviours) b.OnStateExit(this, new AnimatorStateInfo(state), 0);
            state = stateName;
            time = 0;
            foreach (var b in states[state].behaviours) b.OnStateEnter(this, new AnimatorStateInfo(state), 0);
        }

        void Update()
        {
            if (state == null)
            {
                if (defaultState != null) Play(defaultState);
                return;
            }
            time += Time.deltaTime * speed;
            var (length, next, _) = states[state];
            if (length > 0 && time >= length) Play(next);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }
}
