// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: components on a GameObject, the
// enabled flag, coroutines and Invoke by method name. The engine's frame loop (Engine.cs) calls the
// messages.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void AttachTo(GameObject go) { owner = go; }

		/// <summary>A copy for Instantiate: the same field values, not yet on any object.</summary>
		internal virtual Component CloneComponent()
		{
			var c = (Component)MemberwiseClone();
			c.owner = null;
			return c;
		}

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) => owner.tag == t;
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
				{
					Engine.SendMessage(mb, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override Component CloneComponent()
		{
			var c = (MonoBehaviour)base.CloneComponent();
			c.awoken = false;
			c.started = false;
			return c;
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			// A method name the behaviour lacks throws MissingMethodException here through
			// Engine.Call. Unity instead logs an error and starts no coroutine.
			object r = value == null ? Engine.Call(this, methodName) : Engine.Call(this, methodName, value);
			return Engine.StartCoroutine(this, (IEnumerator)r, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}
}
