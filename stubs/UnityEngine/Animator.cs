/*
 * Stand-in for Unity's Animator (Mecanim). It keeps its parameters and plays the game's convention:
 * a bool raised under a state's name (playAnimation(name)) enters that state, as do Play and
 * CrossFade; the state ends when its bool drops or another state is entered, and then the default
 * state (idle) plays. The state advances with scaled time; normalizedTime is time in state over the
 * clip length. The controller data (Resources/NAME.controller, JSON: { "default": "idle",
 * "states": { "attack": { "length": 1.2, "behaviours": ["AttackSMB"] } } }) names each state's clip
 * length and its StateMachineBehaviours, which get OnStateEnter, OnStateUpdate and OnStateExit.
 * Its "motion" list is the root motion of the walk clips: { "bool": gate (optional), "float": name,
 * "values": { "<value of the float>": [x, y, z] } } moves the object that many units a second along
 * its own axes (through its CharacterController, if it has one) while the gate is up.
 * With no controller, any raised bool names a state of one second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		internal class State
		{
			public float length = 1f;
			public List<Type> behaviours = new List<Type>();
		}

		internal class Motion
		{
			public string gate;
			public string parameter;
			public Dictionary<float, Vector3> velocities = new Dictionary<float, Vector3>();
		}

		internal string defaultState = "idle";
		internal readonly Dictionary<string, State> states = new Dictionary<string, State>();
		internal readonly List<Motion> motions = new List<Motion>();

		internal static RuntimeAnimatorController Read(string name, string json)
		{
			RuntimeAnimatorController controller = new RuntimeAnimatorController { name = name };
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				JsonElement value;
				if (doc.RootElement.TryGetProperty("default", out value))
				{
					controller.defaultState = value.GetString();
				}
				foreach (JsonProperty state in doc.RootElement.GetProperty("states").EnumerateObject())
				{
					State s = new State();
					if (state.Value.TryGetProperty("length", out value))
					{
						s.length = value.GetSingle();
					}
					if (state.Value.TryGetProperty("behaviours", out value))
					{
						foreach (JsonElement b in value.EnumerateArray())
						{
							s.behaviours.Add(BehaviourType(b.GetString()));
						}
					}
					controller.states[state.Name] = s;
				}
				if (doc.RootElement.TryGetProperty("motion", out value))
				{
					foreach (JsonElement m in value.EnumerateArray())
					{
						Motion motion = new Motion { parameter = m.GetProperty("float").GetString() };
						JsonElement gate;
						if (m.TryGetProperty("bool", out gate))
						{
							motion.gate = gate.GetString();
						}
						foreach (JsonProperty v in m.GetProperty("values").EnumerateObject())
						{
							float[] xyz = v.Value.EnumerateArray().Select(e => e.GetSingle()).ToArray();
							motion.velocities[float.Parse(v.Name, System.Globalization.CultureInfo.InvariantCulture)] = new Vector3(xyz[0], xyz[1], xyz[2]);
						}
						controller.motions.Add(motion);
					}
				}
			}
			return controller;
		}

		static Type BehaviourType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null && typeof(StateMachineBehaviour).IsAssignableFrom(t))
				{
					return t;
				}
			}
			throw new InvalidOperationException("No StateMachineBehaviour named " + name);
		}
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }

		public bool IsName(string name)
		{
			return name == stateName || name == "Base Layer." + stateName;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
		RuntimeAnimatorController controller;
		[NonSerialized] string state;
		[NonSerialized] string pending;
		[NonSerialized] float stateTime;
		[NonSerialized] bool restart;

		public Avatar avatar { get; set; }
		public float speed { get; set; } = 1f;
		public int layerCount { get { return 1; } }

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				controller = value;
				behaviours.Clear();
				state = null;
				pending = null;
			}
		}

		string DefaultState { get { return controller == null ? "idle" : controller.defaultState; } }

		bool IsState(string name) { return controller == null || controller.states.ContainsKey(name); }

		float Length(string name)
		{
			RuntimeAnimatorController.State s;
			return controller != null && controller.states.TryGetValue(name, out s) ? s.length : 1f;
		}

		/// <summary>The state playing now.</summary>
		public string CurrentState { get { return state ?? DefaultState; } }

		public void SetBool(string name, bool value)
		{
			bool was = GetBool(name);
			bools[name] = value;
			if (value && IsState(name) && (!was || CurrentState != name))
			{
				pending = name;
			}
			else if (!value && (pending ?? state) == name)
			{
				pending = DefaultState;
			}
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name)
		{
			float value;
			return floats.TryGetValue(name, out value) ? value : 0f;
		}

		public void SetTrigger(string name)
		{
			if (IsState(name))
			{
				pending = name;
			}
		}

		public void Play(string name)
		{
			pending = name;
			restart = true;
		}

		public void CrossFade(string name, float transitionDuration) { Play(name); }
		public void SetLayerWeight(int layer, float weight) { }

		public void Rebind()
		{
			state = null;
			pending = null;
			stateTime = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			string name = CurrentState;
			float length = Length(name);
			return new AnimatorStateInfo { stateName = name, length = length, normalizedTime = stateTime / length };
		}

		List<StateMachineBehaviour> BehavioursOf(string name)
		{
			List<StateMachineBehaviour> list;
			if (!behaviours.TryGetValue(name, out list))
			{
				list = new List<StateMachineBehaviour>();
				RuntimeAnimatorController.State s;
				if (controller != null && controller.states.TryGetValue(name, out s))
				{
					list.AddRange(s.behaviours.Select(t => (StateMachineBehaviour)Activator.CreateInstance(t)));
				}
				behaviours[name] = list;
			}
			return list;
		}

		void Each(string name, Action<StateMachineBehaviour, AnimatorStateInfo> call)
		{
			AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
			foreach (StateMachineBehaviour b in BehavioursOf(name).ToList())
			{
				try
				{
					call(b, info);
				}
				catch (Exception e)
				{
					Engine.LogException(e);
				}
			}
		}

		/// <summary>One frame of the state machine: the pending state is entered, then time runs.</summary>
		internal void Tick(float deltaTime)
		{
			if (!enabled)
			{
				return;
			}
			if (state == null)
			{
				state = DefaultState;
				stateTime = 0;
				Each(state, (b, info) => b.OnStateEnter(this, info, 0));
			}
			if (pending != null)
			{
				string next = pending;
				pending = null;
				bool again = restart;
				restart = false;
				if (next != state || again)
				{
					Each(state, (b, info) => b.OnStateExit(this, info, 0));
					state = next;
					stateTime = 0;
					Each(state, (b, info) => b.OnStateEnter(this, info, 0));
				}
			}
			stateTime += deltaTime * speed;
			Each(state, (b, info) => b.OnStateUpdate(this, info, 0));
			ApplyRootMotion(deltaTime);
		}

		void ApplyRootMotion(float deltaTime)
		{
			if (controller == null)
			{
				return;
			}
			foreach (RuntimeAnimatorController.Motion motion in controller.motions)
			{
				Vector3 velocity;
				if ((motion.gate == null || GetBool(motion.gate)) && motion.velocities.TryGetValue(GetFloat(motion.parameter), out velocity))
				{
					Vector3 step = transform.rotation * velocity * deltaTime * speed;
					CharacterController body = GetComponent<CharacterController>();
					if (body != null)
					{
						body.Move(step);
					}
					else
					{
						transform.position += step;
					}
				}
			}
		}
	}
}
