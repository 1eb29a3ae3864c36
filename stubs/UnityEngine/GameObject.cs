// Stand-in for UnityEngine.GameObject: name, tag, layer, active flag, components, Find and FindWithTag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool dontDestroy;
		internal bool isAsset;
		Transform transformField;

		/// <summary>
		/// Any string can be assigned here, unlike Unity, where setting a tag that is not defined
		/// in the project's tag list throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			isAsset = Engine.buildingAsset;
			transformField = new Transform();
			transformField.AttachTo(this);
			this.components.Add(transformField);
			Engine.Register(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => transformField;
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfField;
		public bool activeInHierarchy => !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfField = value;
			if (activeInHierarchy != wasActive) Engine.ActiveChanged(this, activeInHierarchy);
		}

		public bool CompareTag(string t) => tag == t;

		/// <summary>Replaces the Transform with a RectTransform, as a UI object has.</summary>
		internal void UseRectTransform()
		{
			if (transformField is RectTransform) return;
			var rt = new RectTransform();
			rt.AttachTo(this);
			rt.TakeHierarchyOf(transformField);
			components[components.IndexOf(transformField)] = rt;
			transformField = rt;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) { UseRectTransform(); return transformField; }
			if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type)) UseRectTransform();
			Component c = (Component)Activator.CreateInstance(type, true);
			AttachComponent(c);
			return c;
		}

		internal void AttachComponent(Component c)
		{
			c.AttachTo(this);
			components.Add(c);
			Engine.ComponentAdded(c);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
			Transform tr = go.transform;
			for (int i = 0; i < tr.childCount; i++) Collect(tr.GetChild(i).gameObject, includeInactive, list);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>Finds an active object by name, or by a path of names from a root ("A/B").</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Engine.LiveObjects())
				{
					if (root.transform.parent != null || root.name != parts[0]) continue;
					Transform t = root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (parts.Length == 1) t = root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that no live active object carries just gives null in this stub, while Unity
		/// throws when the tag is not defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}
	}
}
