// Stand-in for UnityEngine.Events: an event holds persistent calls (a target object and a method
// name, as a scene or prefab stores them, remapped by Instantiate) and runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal class PersistentCall { public Object target; public string method; public object[] args; }
		internal List<PersistentCall> persistent = new List<PersistentCall>();

		internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)MemberwiseClone();
			copy.persistent = new List<PersistentCall>();
			foreach (PersistentCall p in persistent)
			{
				Object target = map.TryGetValue(p.target, out Object t) ? t : p.target;
				copy.persistent.Add(new PersistentCall { target = target, method = p.method, args = p.args });
			}
			copy.ClearRuntime();
			return copy;
		}

		internal abstract void ClearRuntime();

		protected void InvokePersistent(object[] dynamicArgs)
		{
			foreach (PersistentCall p in persistent.ToArray())
			{
				if (p.target == null) continue;
				object[] args = p.args ?? dynamicArgs;
				if (p.target is MonoBehaviour mb) Engine.Call(mb, p.method, args);
				else if (p.target is GameObject go && p.method == "SetActive") go.SetActive((bool)args[0]);
				else Engine.Call(p.target, p.method, args);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		internal override void ClearRuntime() { listeners = new List<UnityAction>(); }
		public void Invoke()
		{
			InvokePersistent(new object[0]);
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		internal override void ClearRuntime() { listeners = new List<UnityAction<T0>>(); }
		public void Invoke(T0 arg0)
		{
			InvokePersistent(new object[] { arg0 });
			foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
		}
	}
}
