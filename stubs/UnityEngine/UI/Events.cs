// Stand-in for UnityEngine.Events: an event holds persistent calls (a target object and a method
// name, as a scene or prefab stores them), which Instantiate remaps to the clones.
using System.Collections.Generic;

namespace UnityEngine.Events
{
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
			return copy;
		}

		protected void InvokePersistent(object[] dynamicArgs)
		{
			foreach (PersistentCall p in persistent.ToArray())
			{
				if (p.target == null) continue;
				object[] args = p.args ?? dynamicArgs;
				if (p.target is GameObject go && p.method == "SetActive") go.SetActive((bool)args[0]);
				else Engine.Call(p.target, p.method, args);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void Invoke() { InvokePersistent(new object[0]); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); }
	}
}
