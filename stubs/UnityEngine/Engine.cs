// Stand-in for the Unity engine (not Unity): the player loop. Engine is not Unity's API but the host's
// part: the example and the tests step frames, make prefabs and give input through it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static bool inFrame, levelPending, quit;
		internal static string pendingLevelName;
		internal static int pendingLevel;
		internal static float realTime;

		/// <summary>An empty scene, clean input, time and prefs in memory.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			pendingAwake.Clear();
			contacts.Clear();
			inFrame = levelPending = quit = false;
			realTime = 0;
			Time.Reset();
			Input.Reset();
			Screen.width = 960;
			Screen.height = 640;
			Application.Reset();
			PlayerPrefs.Load(null);
		}

		/// <summary>A GameObject kept out of the scene, for Instantiate to copy; so are its children.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			g.isPrefab = true;
			return g;
		}

		/// <summary>One frame of the given seconds.</summary>
		public static void Step(float seconds)
		{
			inFrame = true;
			realTime += seconds;
			Time.Advance(seconds);
			foreach (MonoBehaviour b in pendingAwake.ToArray())
			{
				if (!b.destroyed && b.go.inScene)
				{
					Awaken(b);
				}
			}
			pendingAwake.Clear();
			for (List<MonoBehaviour> todo = Behaviours(false); todo.Count > 0; todo = Behaviours(false))
			{
				foreach (MonoBehaviour b in todo)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			ForEachStarted("Update");
			Collide();
			ForEachStarted("OnGUI");
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (levelPending)
			{
				LoadPendingLevel();
			}
			Input.EndFrame();
			inFrame = false;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}
		/// <summary>The pointer at a screen point, the left button held or not.</summary>
		public static void SetMouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down |= held && !Input.held;
			Input.up |= !held && Input.held;
			Input.held = held;
		}
		public static void SetTouches(params Vector2[] positions)
		{
			Input.touches = Array.ConvertAll(positions, p => new Touch { position = p });
		}
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
			{
				Input.keys.Add(key);
			}
			else
			{
				Input.keys.Remove(key);
			}
		}
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		/// <summary>Where PlayerPrefs.Flush writes; what the file holds is read back now.</summary>
		public static void SetPrefsPath(string path) { PlayerPrefs.Load(path); }
		public static bool QuitCalled { get { return quit; } }
		/// <summary>Sends OnApplicationPause to every behaviour.</summary>
		public static void ApplicationPause(bool pause)
		{
			foreach (MonoBehaviour b in Behaviours(true))
			{
				Send(b, "OnApplicationPause", pause);
			}
		}

		internal static List<GameObject> Live() { return objects.FindAll(g => g.live); }

		/// <summary>Behaviours of live objects: started ones, or woken ones not yet started.</summary>
		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in Live())
			{
				foreach (Component c in g.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && b.started == started)
					{
						found.Add(b);
					}
				}
			}
			return found;
		}

		static void ForEachStarted(string message)
		{
			foreach (MonoBehaviour b in Behaviours(true))
			{
				if (b.go.live && !b.destroyed)
				{
					Send(b, message);
				}
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !c.go.inScene)
			{
				return;
			}
			if (inFrame)
			{
				Awaken(b);
			}
			else
			{
				pendingAwake.Add(b);
			}
		}

		static void Awaken(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			Send(b, "OnEnable");
		}

		/// <summary>Calls a message method by name, if the behaviour has one; an exception is logged, as the engine does.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = m;
			}
			if (m == null)
			{
				return;
			}
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Application.Log(e.InnerException.ToString(), LogType.Exception);
			}
		}

		internal static Type TypeNamed(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type t in a.GetTypes())
				{
					if (t.Name == name && typeof(Component).IsAssignableFrom(t))
					{
						return t;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Copies a GameObject with its children and components, as a prefab is copied: the public fields
		/// of scripts and the state of engine components; arrays are new, and references into the copied
		/// hierarchy point at the copies. The copy's Awake and OnEnable run at once.
		/// </summary>
		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original.transform, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			foreach (Object o in map.Values)
			{
				MonoBehaviour b = o as MonoBehaviour;
				if (b != null && b.go.live)
				{
					Awaken(b);
				}
			}
			return copy;
		}

		static GameObject CopyTree(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(t.name);
			g.tag = t.gameObject.tag;
			g.layer = t.gameObject.layer;
			g.active = t.gameObject.active;
			g.transform.localPosition = t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			if (parent != null)
			{
				g.transform.parentT = parent;
				parent.children.Add(g.transform);
			}
			map[t.gameObject] = g;
			map[t] = g.transform;
			foreach (Component c in t.gameObject.components)
			{
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g;
					g.components.Add(n);
					map[c] = n;
				}
			}
			foreach (Transform child in t.children)
			{
				CopyTree(child, g.transform, map);
			}
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsPublic || t.Assembly == engine)
					{
						f.SetValue(to, Mapped(f.GetValue(from), map));
					}
				}
			}
		}

		static object Mapped(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object copy;
			if (o != null && map.TryGetValue(o, out copy))
			{
				return copy;
			}
			Array a = value as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					n.SetValue(Mapped(a.GetValue(i), map), i);
				}
				return n;
			}
			return value;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				if (g.transform.parentT != null)
				{
					g.transform.parentT.children.Remove(g.transform);
				}
				g.components.ForEach(Disable);
				objects.Remove(g);
			}
			else
			{
				Disable(c);
				c.go.components.Remove(c);
			}
			o.destroyed = true;
		}

		static void Disable(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken && c.go.live)
			{
				Send(b, "OnDisable");
			}
			c.destroyed = true;
		}

		internal static void LoadPendingLevel()
		{
			levelPending = false;
			foreach (GameObject g in objects.ToArray())
			{
				if (g.inScene && !g.transform.root.gameObject.keep)
				{
					DestroyNow(g);
				}
			}
			contacts.Clear();
			Application.loadedLevelName = pendingLevelName;
			Application.loadedLevel = pendingLevel;
		}

		/// <summary>
		/// Collision messages between active colliders whose bounds touch or overlap, at least one of
		/// them with a Rigidbody: Enter on the first such frame, Stay after, Exit when they part.
		/// </summary>
		static void Collide()
		{
			List<Collider> all = Physics.Colliders(~0);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && a.Touches(b))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				string message = contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
				SendCollision(a, b, message);
				SendCollision(b, a, message);
			}
			foreach ((Collider a, Collider b) in contacts)
			{
				if (!now.Contains((a, b)) && a != null && b != null)
				{
					SendCollision(a, b, "OnCollisionExit");
					SendCollision(b, a, "OnCollisionExit");
				}
			}
			contacts = now;
		}

		static void SendCollision(Collider to, Collider other, string message)
		{
			Collision collision = new Collision(other.gameObject);
			foreach (Component c in to.go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && !b.destroyed)
				{
					Send(b, message, collision);
				}
			}
		}
	}
}
