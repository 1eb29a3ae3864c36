// Stand-in for the Unity engine's player loop: the live objects, Awake/OnEnable/Start, Update,
// coroutines, Invoke, LateUpdate, trigger overlaps, Destroy at the end of the frame, and scene
// loads (DontDestroyOnLoad and DontSave objects stay). The host (PlayerHost) steps it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool buildingAsset;
		static int deferDepth;
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		internal static string activeScene = "";
		internal static int frame;
		static bool inEndOfFrame;

		internal class InvokeCall { public MonoBehaviour target; public string method; public float time; public float repeat; }

		internal static IEnumerable<GameObject> LiveObjects() => objects.ToArray().Where(o => !o.destroyed);

		internal static void Register(GameObject go)
		{
			if (!go.isAsset) objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.gameObject.isAsset) return;
			behaviours.Add(mb);
			if (deferDepth > 0) deferred.Add(mb);
			else if (c.gameObject.activeInHierarchy) Wake(mb);
		}

		/// <summary>Runs a build with Awake held back until its fields are set, as a scene load does.</summary>
		internal static T WithDeferredAwake<T>(Func<T> build)
		{
			deferDepth++;
			T result;
			try { result = build(); }
			finally { deferDepth--; }
			if (deferDepth == 0)
			{
				MonoBehaviour[] list = deferred.ToArray();
				deferred.Clear();
				foreach (MonoBehaviour mb in list)
				{
					if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Wake(mb);
				}
			}
			return result;
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			SendMessage(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) SendMessage(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.isAsset || deferDepth > 0) return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (mb.gameObject.activeInHierarchy != active) continue;
				if (active)
				{
					if (!mb.awoken) Wake(mb);
					else if (mb.enabled) SendMessage(mb, "OnEnable");
				}
				else
				{
					if (mb.awoken && mb.enabled) SendMessage(mb, "OnDisable");
					StopCoroutines(mb, c => true);
				}
			}
		}

		// ---- messages by name, private or public ----

		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methodCache = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = Tuple.Create(type, name, argCount);
			if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
			}
			methodCache[key] = m;
			return m;
		}

		internal static object Call(object target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null) throw new MissingMethodException(target.GetType().Name, name);
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		/// <summary>Calls the message if the behaviour has it; an exception is logged, as Unity does.</summary>
		internal static void SendMessage(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator e && !mb.destroyed) StartCoroutine(mb, e, null);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void SendMessageToObject(GameObject go, string name, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) SendMessage(mb, name, args);
			}
		}

		internal static void Broadcast(string name, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) SendMessage(mb, name, args);
			}
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)owner && match(c)) { c.done = true; coroutines.Remove(c); }
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waiting = y;
				c.frame = frame;
				if (y is WaitForSeconds w) c.resumeTime = Time.time + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.done || c.owner.destroyed) return false;
			object y = c.waiting;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || c.frame == frame) return false;
			if (y is WaitForSeconds) return Time.time >= c.resumeTime - 1e-6f;
			if (y is AsyncOperation op) return op.isDone;
			if (y is Coroutine other) return other.done;
			return true;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
				if (Ready(c, endOfFrame)) Advance(c);
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeCall { target = mb, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == (object)mb && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeCall i in invokes.ToArray())
			{
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.time - 1e-6f || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
				// An Invoke naming a method that does not exist does nothing here, because
				// SendMessage skips names it cannot find. Unity logs an error for such an Invoke.
				if (i.target.gameObject.activeInHierarchy || i.repeat <= 0) SendMessage(i.target, i.method);
			}
		}

		// ---- the frame ----

		internal static void Step(float dt)
		{
			// No FixedUpdate is ever sent, and physics is only the trigger check below, run once
			// per frame. Unity steps physics and sends FixedUpdate on its own fixed timestep.
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.started && Live(mb)) { mb.started = true; SendMessage(mb, "Start"); }
			}
			CheckTriggers();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Live(mb)) SendMessage(mb, "Update");
			}
			RunInvokes();
			ResumeCoroutines(false);
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Live(mb)) SendMessage(mb, "LateUpdate");
			}
			inEndOfFrame = true;
			ResumeCoroutines(true);
			inEndOfFrame = false;
			Input.EndFrame();
			RunDestroys();
			if (pendingScene != null) LoadPendingScene();
		}

		static bool Live(MonoBehaviour mb) => mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		// ---- physics: trigger overlaps only ----

		static void CheckTriggers()
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is Collider col && col.enabled) colliders.Add(col);
			}
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// A pair reports as soon as either collider is a trigger, with no Rigidbody
					// required. Unity sends trigger messages only when at least one side has a
					// physics body such as a Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (a.Overlaps(b)) now.Add(Tuple.Create(a, b));
				}
			}
			foreach (var pair in now)
			{
				SendTrigger(pair, overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (var pair in overlaps.ToArray())
			{
				if (now.Contains(pair)) continue;
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) SendTrigger(pair, "OnTriggerExit");
			}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		static void SendTrigger(Tuple<Collider, Collider> pair, string message)
		{
			SendTo(pair.Item1, pair.Item2, message);
			SendTo(pair.Item2, pair.Item1, message);
		}

		/// <summary>To the collider's object, and to its Rigidbody's object above it, if any.</summary>
		static void SendTo(Collider receiver, Collider other, string message)
		{
			if (receiver.destroyed) return;
			SendMessageToObject(receiver.gameObject, message, other);
			Rigidbody body = receiver.gameObject.GetComponentInParent<Rigidbody>();
			if (body != null && body.gameObject != receiver.gameObject) SendMessageToObject(body.gameObject, message, other);
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, delay > 0 ? Time.time + delay : float.NegativeInfinity));
		}

		static void RunDestroys()
		{
			foreach (var d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) ActiveChanged(go, false);
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					foreach (Component c in t.gameObject.components)
					{
						if (c is MonoBehaviour mb && mb.awoken) SendMessage(mb, "OnDestroy");
						c.destroyed = true;
						if (c is MonoBehaviour m) behaviours.Remove(m);
					}
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb)
				{
					if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) SendMessage(mb, "OnDisable");
					if (mb.awoken) SendMessage(mb, "OnDestroy");
					behaviours.Remove(mb);
					StopCoroutines(mb, c => true);
				}
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		// ---- scenes ----

		internal static AsyncOperation RequestScene(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pendingScene = name;
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		static void LoadPendingScene()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOperation;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy && !go.hideFlags.HasFlag(HideFlags.DontSave)) DestroyNow(go);
			}
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			activeScene = name;
			WithDeferredAwake(() => { scenes[name](); return 0; });
			op.progress = 1f;
			op.isDone = true;
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			}
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			overlaps.Clear();
			pendingScene = null;
			activeScene = "";
			Time.time = 0;
		}

		/// <summary>Builds an asset (a prefab): its objects are not live and get no messages.</summary>
		internal static GameObject BuildAsset(Func<GameObject> build)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try { return build(); }
			finally { buildingAsset = was; }
		}
	}
}
