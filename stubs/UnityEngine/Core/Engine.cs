// Stands in for the Unity player itself (not Unity API): the host's side that builds scenes and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// The host's side of the engine stand-in.
	///   RegisterScene(name, build)  build() makes the scene's objects (with Create / new GameObject / AddComponent);
	///                               the order of registration gives the build indexes (0, 1, ...)
	///   LoadScene(name)             load now: destroy what DontDestroyOnLoad doesn't keep, build, fill serialized
	///                               references, then Awake/OnEnable in creation order, then OnLevelWasLoaded
	///   Step(deltaTime)             one frame
	///   Create(name, tag, types)    a GameObject with those components, in the scene being built (or now)
	///   RegisterAsset(path, make)   what Resources.Load(path) gives (see Resources.cs); a build that loads a
	///                               data asset (Resources.Load<T>(path)) makes it the scene's instance of T,
	///                               which null game-type fields of T then get
	///   Pause(paused)               the app goes to / comes back from the background (OnApplicationPause/Focus)
	///   Reset()                     destroy everything, reset Time/Input/Screen/SystemInfo/scene state and
	///                               PlayerPrefs' loaded copy; keeps registered scenes and assets
	///   QuitRequested               Application.Quit was called
	///   ThrowOnError                a game message's exception is rethrown instead of logged (default false)
	public static class Engine
	{
		// ---- what is alive, in creation order ----
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> assets = new List<Object>();

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneNames = new List<string>();
		internal static string activeScene = "";

		internal sealed class PendingLoad
		{
			public string name;
			public bool additive;
			public AsyncOperation op;
		}
		internal static PendingLoad pendingLoad;

		/// While > 0 (cloning), added components wait for the caller to activate them.
		internal static int batchDepth;
		static bool building;
		static List<Component> buildAdded;
		static bool inStep, quitSent;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float due, rate;
			public bool cancelled;
		}
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

		sealed class DestroyEntry
		{
			public Object obj;
			public float due;
		}
		static readonly List<DestroyEntry> destroys = new List<DestroyEntry>();

		public static bool ThrowOnError;
		public static bool QuitRequested { get; private set; }

		// ---- host API ----

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = build;
		}

		public static void RegisterAsset(string path, Func<Object> make) { Resources.registered[path] = make; }

		/// Whether Unity's serializer keeps a field (public or [SerializeField], not static or [NonSerialized]).
		public static bool IsSerialized(FieldInfo f) { return Object.IsSerialized(f); }

		public static void LoadScene(string name) { DoLoad(name, false); }

		public static GameObject Create(string name, string tag, params Type[] components)
		{
			batchDepth++;
			GameObject go;
			var made = new List<Component>();
			try
			{
				go = new GameObject(name);
				if (tag != null) go.tag = tag;
				made.Add(go.transform);
				foreach (Type t in components) made.Add(go.AddComponent(t));
			}
			finally { batchDepth--; }
			Activate(made);
			return go;
		}

		public static void Pause(bool paused)
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || !c.awoken || !c.gameObject.activeInHierarchy) continue;
				if (paused) { Send(c, "OnApplicationPause", true); Send(c, "OnApplicationFocus", false); }
				else { Send(c, "OnApplicationFocus", true); Send(c, "OnApplicationPause", false); }
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in gameObjects) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Object o in assets) o.destroyed = true;
			gameObjects.Clear();
			components.Clear();
			assets.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLoad = null;
			activeScene = "";
			batchDepth = 0;
			building = false;
			buildAdded = null;
			inStep = false;
			QuitRequested = false;
			quitSent = false;
			Time.Reset();
			Input.Reset();
			Physics.HitForTest = null;
			Screen.Reset();
			SystemInfo.Reset();
			Cursor.visible = true;
			Application.targetFrameRate = -1;
			PlayerPrefs.Unload();
			Resources.Reset();
		}

		public static void Step(float deltaTime)
		{
			if (deltaTime < 0f) deltaTime = 0f;
			inStep = true;
			try
			{
				Time.frameCount++;
				Time.unscaledDeltaTime = deltaTime;
				Time.unscaledTime += deltaTime;
				Time.realtimeSinceStartup += deltaTime;
				Time.deltaTime = deltaTime * Time.timeScale;
				Time.smoothDeltaTime = Time.deltaTime;
				Time.time += Time.deltaTime;
				Time.timeSinceLevelLoad += Time.deltaTime;

				RunStarts();
				// One FixedUpdate runs per frame whose scaled delta is above zero, with
				// fixedDeltaTime overwritten by that delta. In Unity, FixedUpdate instead runs on
				// a fixed timestep (fixedDeltaTime, 0.02 s by default), zero or more times per
				// frame. For example, a 0.05 s frame here gives one FixedUpdate of 0.05 s, where
				// Unity would give two or three of 0.02 s.
				if (Time.deltaTime > 0f)
				{
					Time.fixedDeltaTime = Time.deltaTime;
					SendToRunning("FixedUpdate");
					Physics.Simulate(Time.fixedDeltaTime);
				}
				RunStarts();
				SendToRunning("Update");
				RunInvokes();
				RunCoroutines(false);
				SendToRunning("LateUpdate");
				GUI.BeginFrame();
				SendToRunning("OnGUI");
				RunCoroutines(true);
				RunDestroys();
				if (pendingLoad != null)
				{
					PendingLoad p = pendingLoad;
					pendingLoad = null;
					DoLoad(p.name, p.additive);
					p.op.m_isDone = true;
				}
				if (QuitRequested) SendQuit();
				Input.EndFrame();
			}
			finally { inStep = false; }
		}

		// ---- tracking ----

		internal static void TrackGameObject(GameObject go) { gameObjects.Add(go); }
		internal static void TrackComponent(Component c) { components.Add(c); }
		internal static void Untrack(Component c) { components.Remove(c); }
		internal static void TrackAsset(Object o) { assets.Add(o); }

		/// A component was added to a GameObject: wake it now, or after the scene build / clone.
		internal static void Added(Component c)
		{
			if (building) buildAdded.Add(c);
			else Refresh(c);
		}

		internal static void Activate(List<Component> made)
		{
			foreach (Component c in made) Refresh(c);
		}

		/// Sends Awake / OnEnable / OnDisable as the component's enabled and active state now asks for.
		internal static void Refresh(Component c)
		{
			if (building || batchDepth > 0 || c.destroyed || c.m_gameObject == null) return;
			if (!c.m_gameObject.activeInHierarchy)
			{
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, co => true);
				if (c.enabledSeen)
				{
					c.enabledSeen = false;
					Send(c, "OnDisable");
				}
				return;
			}
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
				if (c.destroyed) return;
			}
			bool want = c.EnabledFlag && c.m_gameObject.activeInHierarchy;
			if (want && !c.enabledSeen)
			{
				c.enabledSeen = true;
				Send(c, "OnEnable");
			}
			else if (!want && c.enabledSeen)
			{
				c.enabledSeen = false;
				Send(c, "OnDisable");
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Refresh(c);
			foreach (Transform child in go.transform.children.ToArray()) RefreshHierarchy(child.gameObject);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		/// The method `name` of type t or a base type, whatever its access, taking argc arguments
		/// (or none, as Unity allows a message to leave its argument out).
		internal static MethodInfo FindMethod(Type t, string name, int argc)
		{
			var key = (t, name, argc);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			found = Lookup(t, name, argc);
			if (found == null && argc > 0) found = Lookup(t, name, 0);
			methodCache[key] = found;
			return found;
		}

		static MethodInfo Lookup(Type t, string name, int argc)
		{
			for (; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition) return m;
			return null;
		}

		/// Calls the message on the object if its type has it; an IEnumerator result runs as a coroutine.
		internal static object Send(Object target, string message, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), message, args.Length);
			if (m == null) return null;
			object result = null;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
			if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result, null);
			return result;
		}

		internal static void Report(Exception e)
		{
			if (ThrowOnError) ExceptionDispatchInfo.Capture(e).Throw();
			Debug.LogError(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void SendAwake(ScriptableObject o)
		{
			Send(o, "Awake");
			Send(o, "OnEnable");
		}

		static void RunStarts()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || c.started || !c.awoken || !c.enabledSeen) continue;
				c.started = true;
				Send(c, "Start");
			}
		}

		static void SendToRunning(string message)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed && c.started && c.enabledSeen)
				{
					if (message == "OnGUI") GUI.BeginOnGUI();
					Send(c, message);
				}
		}

		static void SendQuit()
		{
			if (quitSent) return;
			quitSent = true;
			foreach (Component c in components.ToArray())
				if (!c.destroyed && c.awoken) Send(c, "OnApplicationQuit");
		}

		internal static void RequestQuit()
		{
			QuitRequested = true;
			if (!inStep) SendQuit();
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && !co.done && which(co)) co.done = true;
		}

		/// Runs the coroutine up to its next yield (or its end).
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					co.done = true;
					Report(e);
					return;
				}
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				co.waitingFor = y;
				co.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForSecondsRealtime) co.resumeAt = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			if (co.yieldFrame >= Time.frameCount) return false;
			object w = co.waitingFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).m_isDone;
			return true;
		}

		/// The pass after Update (endOfFrame false), or the WaitForEndOfFrame pass after OnGUI.
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				bool eof = co.waitingFor is WaitForEndOfFrame;
				if (eof != endOfFrame) continue;
				if (eof ? co.yieldFrame <= Time.frameCount : Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			foreach (InvokeEntry e in invokes)
				if (e.owner == (object)owner && (name == null || e.name == name)) e.cancelled = true;
			invokes.RemoveAll(e => e.cancelled);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled) continue;
				if (e.owner.destroyed) { e.cancelled = true; continue; }
				if (e.due > Time.time) continue;
				if (e.rate > 0f)
				{
					e.due += e.rate;
					if (e.due < Time.time) e.due = Time.time;
				}
				else e.cancelled = true;
				MethodInfo m = FindMethod(e.owner.GetType(), e.name, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
					continue;
				}
				Send(e.owner, e.name);
			}
			invokes.RemoveAll(e => e.cancelled);
		}

		// ---- Destroy ----

		internal static void DestroyLater(Object obj, float t)
		{
			destroys.Add(new DestroyEntry { obj = obj, due = Time.time + t });
		}

		static void RunDestroys()
		{
			foreach (DestroyEntry e in destroys.ToArray())
			{
				if (e.due > Time.time) continue;
				destroys.Remove(e);
				if (!e.obj.destroyed) DestroyNow(e.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				var all = new List<Component>();
				var gos = new List<GameObject>();
				Collect(go, gos, all);
				foreach (Component c in all)
					if (c.enabledSeen && !c.destroyed) { c.enabledSeen = false; Send(c, "OnDisable"); }
				foreach (Component c in all)
					if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
				Transform p = go.transform.m_parent;
				if (p != null) { p.children.Remove(go.transform); go.transform.m_parent = null; }
				foreach (GameObject g in gos) { g.destroyed = true; gameObjects.Remove(g); }
				foreach (Component c in all) Forget(c);
			}
			else if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
					return;
				}
				if (comp.enabledSeen) { comp.enabledSeen = false; Send(comp, "OnDisable"); }
				if (comp.awoken) Send(comp, "OnDestroy");
				comp.m_gameObject.components.Remove(comp);
				Forget(comp);
			}
			else
			{
				obj.destroyed = true;
				assets.Remove(obj);
			}
		}

		static void Collect(GameObject go, List<GameObject> gos, List<Component> all)
		{
			gos.Add(go);
			all.AddRange(go.components);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, gos, all);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
			if (c is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)c, co => true);
				CancelInvokes((MonoBehaviour)c, null);
			}
		}

		// ---- finding ----

		internal static List<Object> FindAll(Type type, bool includeInactive)
		{
			var r = new List<Object>();
			if (type.IsAssignableFrom(typeof(GameObject)))
				foreach (GameObject go in gameObjects)
					if (!go.destroyed && (includeInactive || go.activeInHierarchy)) r.Add(go);
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed && (includeInactive || c.m_gameObject.activeInHierarchy)) r.Add(c);
			foreach (Object o in assets)
				if (type.IsInstanceOfType(o) && !o.destroyed) r.Add(o);
			return r;
		}

		// ---- scenes ----

		internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }

		/// The scene registered at that build index ("" for none: an empty scene).
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : ""; }

		internal static AsyncOperation QueueLoad(string name, bool additive)
		{
			pendingLoad = new PendingLoad { name = name, additive = additive, op = new AsyncOperation() };
			return pendingLoad.op;
		}

		static void DoLoad(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in gameObjects.ToArray())
					if (!go.destroyed && go.transform.m_parent == null && !go.keptOnLoad) DestroyNow(go);
				activeScene = name;
				Time.timeSinceLevelLoad = 0f;
			}
			Build(name);
			// Destroy calls made while the scene woke up take effect at the end of the loading frame.
			foreach (DestroyEntry e in destroys.ToArray())
				if (e.due <= Time.time) { destroys.Remove(e); if (!e.obj.destroyed) DestroyNow(e.obj); }
			if (!additive)
			{
				int index = SceneIndex(name);
				foreach (Component c in components.ToArray())
					if (!c.destroyed && c.awoken && c is MonoBehaviour && c.m_gameObject.activeInHierarchy) Send(c, "OnLevelWasLoaded", index);
			}
		}

		static void Build(string name)
		{
			Action build;
			// A name that was never registered leaves build null, so nothing is built. A
			// non-additive load of it still destroys every root object not kept by
			// DontDestroyOnLoad and sets activeScene to that name. Unity instead refuses to load a
			// scene missing from the build, logs an error and keeps the current scene.
			scenes.TryGetValue(name, out build);
			List<Component> outer = buildAdded;
			bool wasBuilding = building;
			var added = new List<Component>();
			buildAdded = added;
			building = true;
			try
			{
				if (build != null) build();
				FillReferences(added.ToArray());
			}
			finally
			{
				building = wasBuilding;
				buildAdded = outer;
			}
			if (building) buildAdded.AddRange(added);
			else Activate(added);
		}

		// ---- serialized references ----

		/// Null serialized fields of the game's components: an engine type gets a blank placeholder named
		/// after the field, a game type gets the scene's instance of it (if there is one).
		static void FillReferences(Component[] made)
		{
			Assembly engine = typeof(Object).Assembly;
			foreach (Component c in made)
			{
				for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!Object.IsSerialized(f) || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
						if (f.GetValue(c) != null) continue;
						Object value;
						// Null serialized references are filled here. An engine type gets a new
						// blank object named after the field, and a game type gets the first live
						// or inactive instance FindAll returns. Unity fills nothing this way: a
						// reference left unassigned in the scene stays null at runtime.
						if (f.FieldType.Assembly == engine) value = Placeholder(f.FieldType, f.Name);
						else
						{
							List<Object> found = FindAll(f.FieldType, true);
							value = found.Count > 0 ? found[0] : null;
						}
						if (value != null) f.SetValue(c, value);
					}
				}
			}
		}

		static Object Placeholder(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name);
			if (type.IsAbstract || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
				return null;
			if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
			Object o = null;
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor != null) o = (Object)ctor.Invoke(null);
			else
			{
				foreach (ConstructorInfo ci in type.GetConstructors())
				{
					ParameterInfo[] ps = ci.GetParameters();
					if (!Array.TrueForAll(ps, p => p.ParameterType.IsValueType)) continue;
					o = (Object)ci.Invoke(Array.ConvertAll(ps, p => Activator.CreateInstance(p.ParameterType)));
					break;
				}
			}
			if (o != null) o.name = name;
			return o;
		}
	}
}
