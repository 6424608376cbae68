// Stand-in for the Unity engine (a host program, not rebuilt here): the host side that Unity's player
// would be. It builds the scene through a registered builder, wakes it, clones prefabs and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		public const float fixedStep = 0.02f;

		/// <summary>
		/// Builds the one scene; Application.LoadLevel(0) runs it again.
		/// </summary>
		public static Action sceneBuilder;
		public static bool quitRequested;
		public static readonly List<Exception> exceptions = new List<Exception>();

		internal static double clock;
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool loadRequested;
		private static bool building;
		private static double fixedAccumulator;

		internal static void Register(GameObject gameObject)
		{
			gameObject.inScene = true;
			sceneObjects.Add(gameObject);
		}

		internal static void Register(Component component)
		{
			components.Add(component);
			if(!building && component.gameObject.inScene && component.gameObject.activeInHierarchy)
				Wake(component as MonoBehaviour);
		}

		/// <summary>
		/// Takes an object built by the host side, and all below it, out of the running scene: a prefab.
		/// </summary>
		public static GameObject MakeAsset(GameObject root)
		{
			foreach(GameObject gameObject in root.transform.Subtree())
			{
				gameObject.inScene = false;
				sceneObjects.Remove(gameObject);
			}
			return root;
		}

		/// <summary>
		/// Drops every object, builds the scene through sceneBuilder and wakes it.
		/// </summary>
		public static void LoadScene()
		{
			SendOnDestroy(components.ToArray());
			sceneObjects.Clear();
			components.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
			building = true;
			sceneBuilder();
			building = false;
			foreach(Component component in components.ToArray())
			{
				if(component.gameObject.inScene && component.gameObject.activeInHierarchy)
					Wake(component as MonoBehaviour);
			}
		}

		private static void Wake(MonoBehaviour behaviour)
		{
			if(behaviour == null)
				return;
			if(!behaviour.awoken)
			{
				behaviour.awoken = true;
				behaviour.SendMessageToSelf("Awake");
			}
			if(behaviour.enabled)
				behaviour.SendMessageToSelf("OnEnable");
		}

		private static void SendOnDestroy(IEnumerable<Component> destroyed)
		{
			foreach(Component component in destroyed)
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && behaviour.awoken)
					behaviour.SendMessageToSelf("OnDestroy");
			}
		}

		internal static void ActivationChanged(GameObject gameObject, bool nowActive)
		{
			if(building || !gameObject.inScene)
				return;
			foreach(Component component in gameObject.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(nowActive)
					Wake(behaviour);
				else if(behaviour != null && behaviour.awoken && behaviour.enabled)
					behaviour.SendMessageToSelf("OnDisable");
			}
		}

		internal static GameObject Clone(GameObject source)
		{
			bool wasBuilding = building;
			building = true;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneHierarchy(source, null, map);
			root.name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				if(pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			}
			building = wasBuilding;
			HashSet<Object> clones = new HashSet<Object>(map.Values);
			if(!building)
			{
				foreach(Component component in components.ToArray())
				{
					if(clones.Contains(component) && component.gameObject.activeInHierarchy)
						Wake(component as MonoBehaviour);
				}
			}
			return root;
		}

		private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.activeSelfFlag = source.activeSelfFlag;
			clone.transform.parent = parent;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach(Component component in source.components)
			{
				if(component is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(component.GetType());
				copy.owner = clone;
				clone.components.Add(copy);
				Register(copy);
				map[component] = copy;
			}
			foreach(Transform child in source.transform.Children)
				CloneHierarchy(child.gameObject, clone.transform, map);
			return clone;
		}

		/// <summary>
		/// Copies the serialized fields (public or [SerializeField]); references into the original
		/// hierarchy are pointed at their clones.
		/// </summary>
		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for(Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
						continue;
					field.SetValue(to, MapValue(field.GetValue(from), map));
				}
			}
		}

		private static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object reference = value as Object;
			if(reference != null && map.ContainsKey(reference))
				return map[reference];
			Array array = value as Array;
			if(array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for(int i = 0; i < array.Length; i++)
					copy.SetValue(MapValue(array.GetValue(i), map), i);
				return copy;
			}
			// Any other value, such as a List, is copied as the same reference and shared by
			// original and clone. Unity's Instantiate gives the clone its own copy of a serialized
			// List.
			return value;
		}

		/// <summary>
		/// Host side: the components of type T on the active objects of the running scene.
		/// </summary>
		public static List<T> Find<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach(Component component in components)
			{
				if(component is T && component.gameObject.inScene && component.gameObject.activeInHierarchy)
					found.Add((T)component);
			}
			return found;
		}

		private static bool IsLive(MonoBehaviour behaviour)
		{
			return behaviour != null && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
		}

		private static void SendToStarted(string message)
		{
			foreach(Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(IsLive(behaviour) && behaviour.started)
					behaviour.SendMessageToSelf(message);
			}
		}

		/// <summary>
		/// One frame of the given real time: Start, fixed steps with physics, Update, Invokes,
		/// LateUpdate, then the deferred destroys and scene load.
		/// </summary>
		public static void Frame(float seconds)
		{
			foreach(Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(IsLive(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.SendMessageToSelf("Start");
				}
			}
			float scaled = seconds * Time.timeScale;
			fixedAccumulator += scaled;
			while(fixedAccumulator >= fixedStep - 1e-6)
			{
				fixedAccumulator -= fixedStep;
				Time.deltaTime = fixedStep;
				SendToStarted("FixedUpdate");
				Physics.Step(fixedStep);
			}
			Time.deltaTime = scaled;
			clock += scaled;
			SendToStarted("Update");
			foreach(PendingInvoke pending in invokes.ToArray())
			{
				if(!invokes.Contains(pending) || pending.due > clock + 1e-6)
					continue;
				if(pending.rate < 0)
					invokes.Remove(pending);
				else
					pending.due += Math.Max(pending.rate, 1e-4);
				pending.target.SendMessageToSelf(pending.method);
			}
			SendToStarted("LateUpdate");
			Input.EndFrame();
			foreach(Object destroyed in destroyQueue.ToArray())
				DestroyNow(destroyed);
			destroyQueue.Clear();
			if(loadRequested)
			{
				loadRequested = false;
				LoadScene();
			}
		}

		private static void DestroyNow(Object destroyed)
		{
			Component single = destroyed as Component;
			List<Component> removed = new List<Component>();
			if(single != null)
			{
				removed.Add(single);
				single.gameObject.components.Remove(single);
			}
			else
			{
				GameObject root = (GameObject)destroyed;
				if(root.activeInHierarchy)
					root.SetActive(false);
				foreach(GameObject gameObject in root.transform.Subtree())
				{
					sceneObjects.Remove(gameObject);
					gameObject.inScene = false;
					removed.AddRange(gameObject.components);
				}
				root.transform.parent = null;
			}
			foreach(Component component in removed)
				components.Remove(component);
			SendOnDestroy(removed);
			invokes.RemoveAll(i => removed.Contains(i.target));
		}
	}
}
