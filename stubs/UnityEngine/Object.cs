// Stand-in for UnityEngine.Object and ScriptableObject: names, Instantiate as a deep clone whose
// references inside the cloned hierarchy point at the clones, Destroy at the end of the frame or
// after a delay, and a destroyed object that compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public HideFlags hideFlags;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o == null);
		public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Any child object passes its root here, while Unity applies this only to root objects
			// or components on them and logs a warning otherwise.
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)CloneObject(original, null, null, false);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)CloneObject(original, parent, null, worldPositionStays);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)CloneObject(original, null, Tuple.Create(position, rotation), false);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)CloneObject(original, parent, Tuple.Create(position, rotation), false);
		}
		public static Object Instantiate(Object original) => CloneObject(original, null, null, false);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => CloneObject(original, null, Tuple.Create(position, rotation), false);
		public static Object Instantiate(Object original, Transform parent) => CloneObject(original, parent, null, false);

		static Object CloneObject(Object original, Transform parent, Tuple<Vector3, Quaternion> place, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// The copy is a shallow MemberwiseClone that shares lists, arrays and referenced
			// objects with the original and keeps its name, whereas Unity's Instantiate copies the
			// serialized fields and appends (Clone) to the name.
			if (original is ScriptableObject so) return so.Copy();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var cloneGo = Engine.WithDeferredAwake(() =>
			{
				GameObject go = CloneHierarchy(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Value is Component c && !(c is Transform)) RemapFields(c, map);
				}
				go.name = source.name + "(Clone)";
				Transform t = go.transform;
				Vector3 localPos = source.transform.localPosition;
				Quaternion localRot = source.transform.localRotation;
				if (parent != null) t.SetParent(parent, false);
				if (place != null)
				{
					t.position = place.Item1;
					t.rotation = place.Item2;
				}
				else if (parent != null && worldPositionStays)
				{
					t.position = source.transform.position;
					t.rotation = source.transform.rotation;
				}
				return go;
			});
			return original is GameObject ? cloneGo : map[original];
		}

		static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfField = source.activeSelf;
			map[source] = go;
			Transform st = source.transform;
			if (st is RectTransform srt)
			{
				go.UseRectTransform();
				var rt = (RectTransform)go.transform;
				rt.sizeDelta = srt.sizeDelta;
				rt.pivot = srt.pivot;
			}
			go.transform.CopyLocal(st);
			map[st] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = c.CloneComponent();
				go.AttachComponent(copy);
				map[c] = copy;
			}
			for (int i = 0; i < st.childCount; i++)
			{
				GameObject child = CloneHierarchy(st.GetChild(i).gameObject, map);
				child.transform.SetParent(go.transform, false);
			}
			return go;
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		internal static void RemapFields(object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.FieldType.IsPrimitive || f.FieldType == typeof(string)) continue;
					object v = f.GetValue(target);
					object mapped = RemapValue(v, map);
					if (!ReferenceEquals(v, mapped)) f.SetValue(target, mapped);
				}
			}
		}

		static object RemapValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : v;
			if (v is Array arr && !arr.GetType().GetElementType().IsPrimitive)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(RemapValue(e, map));
				return copy;
			}
			if (v is Events.UnityEventBase ev) return ev.CloneRemapped(map);
			// Values inside other classes or structs come back untouched, so references nested in
			// a serializable class still point into the source hierarchy, whereas Unity remaps
			// those too.
			return v;
		}
	}

	public class ScriptableObject : Object
	{
		internal ScriptableObject Copy() => (ScriptableObject)MemberwiseClone();
	}

	[Flags] public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped here, while Unity's HeaderAttribute keeps it in its header field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	/// <summary>
	/// The bounds are dropped here, while Unity's RangeAttribute keeps them in its min and max
	/// fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
