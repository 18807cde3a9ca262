// Stands in for UnityEngine.Object: names, destroyed-object == null, Instantiate, Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		internal int instanceId = nextId++;
		internal bool destroyed;
		string m_name = "";

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode() { return instanceId; }

		// ---- Instantiate: clones a GameObject hierarchy (or a plain Object's fields) ----

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				Object copy = original.CloneFields();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			Engine.batchDepth++;
			GameObject root;
			try
			{
				root = CloneHierarchy(srcGo, null, map, made);
				root.name = srcGo.name + "(Clone)";
				foreach (Component c in made) RemapFields(c, map);
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
			}
			finally { Engine.batchDepth--; }
			Engine.Activate(made);
			return map[original];
		}

		static GameObject CloneHierarchy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfField = src.activeSelf;
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component copy;
				if (c is Transform)
				{
					if (c is RectTransform && !(go.transform is RectTransform)) go.AddComponent(typeof(RectTransform));
					copy = go.transform;
					((Transform)c).CopyLocalTo((Transform)copy);
				}
				else
				{
					copy = go.AddComponent(c.GetType());
				}
				CopyFields(c, copy);
				map[c] = copy;
				made.Add(copy);
			}
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Transform child in src.transform.children.ToArray())
				CloneHierarchy(child.gameObject, go.transform, map, made);
			return go;
		}

		/// Fields that an engine base class keeps for itself; they are not copied by a clone.
		internal static bool IsCoreType(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(Transform) || t == typeof(GameObject) || t == typeof(ScriptableObject);
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			// Any public field counts here, whatever its type. Unity's serializer skips fields
			// whose types it cannot serialize, such as a Dictionary.
			if (f.IsPublic) return true;
			foreach (object a in f.GetCustomAttributes(false))
				if (a.GetType().Name == "SerializeField") return true;
			return false;
		}

		/// What Unity's deserializer gives a game object's serialized fields of plain types that hold
		/// null: "" for a string, an empty list or array, an instance of a serializable class
		/// (UnityEvent, GUIStyle, AnimationCurve, the game's [Serializable] classes), whose own
		/// plain fields get the same.
		internal static void FillPlainDefaults(object o, int depth = 0)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || typeof(Object).IsAssignableFrom(f.FieldType) || f.GetValue(o) != null) continue;
					object v = PlainDefault(f.FieldType, depth);
					if (v != null) f.SetValue(o, v);
				}
			}
		}

		static object PlainDefault(Type ft, int depth)
		{
			if (ft == typeof(string)) return "";
			if (ft.IsArray)
				return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(ft);
			// Nested serializable instances are only made four levels deep in this stub; Unity's
			// serializer goes to a depth of ten.
			if (depth < 4 && ft.IsClass && !ft.IsAbstract && !ft.IsGenericType && ft.Assembly != typeof(object).Assembly
				&& (ft.Assembly == typeof(Object).Assembly || ft.IsDefined(typeof(SerializableAttribute), false))
				&& ft.GetConstructor(Type.EmptyTypes) != null)
			{
				object v = Activator.CreateInstance(ft);
				FillPlainDefaults(v, depth + 1);
				return v;
			}
			return null;
		}

		/// Instance fields copied by a clone: for engine (stub) types all their own fields, for game
		/// types the serialized ones (public or [SerializeField]), as Unity's serializer does.
		internal static IEnumerable<FieldInfo> CopiedFields(Type t)
		{
			for (; t != null && !IsCoreType(t) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					if (engine || IsSerialized(f)) yield return f;
				}
			}
		}

		static void CopyFields(Object from, Object to)
		{
			if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabled;
			foreach (FieldInfo f in CopiedFields(from.GetType()))
			{
				object v = f.GetValue(from);
				if (v != null && !(v is Object) && !(v is string) && !(v is IList) && !f.FieldType.IsValueType
					&& (f.DeclaringType.Assembly == typeof(Object).Assembly || IsEvent(v.GetType())))
				{
					// an engine object's own helper (an event, a style...): the clone keeps its fresh one, with the persistent calls
					if (v is Events.UnityEvent) ((Events.UnityEvent)f.GetValue(to)).m_PersistentCalls.AddRange(((Events.UnityEvent)v).m_PersistentCalls);
					continue;
				}
				if (v is Array)
					v = ((Array)v).Clone();
				else if (v is IList && v.GetType().IsGenericType)
				{
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in (IList)v) list.Add(e);
					v = list;
				}
				// Instances of the game's serializable classes, and the elements of copied arrays
				// and lists, are shared by reference with the original here, whereas Unity's
				// serializer gives the clone its own copies.
				f.SetValue(to, v);
			}
		}

		static bool IsEvent(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.Namespace == "UnityEngine.Events" && t.Name.StartsWith("UnityEvent")) return true;
			return false;
		}

		static void RemapFields(Object o, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in CopiedFields(o.GetType()))
			{
				object v = f.GetValue(o);
				Object mapped;
				if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(o, mapped);
				else if (v is Events.UnityEvent)
				{
					List<Events.UnityAction> calls = ((Events.UnityEvent)v).m_PersistentCalls;
					for (int i = 0; i < calls.Count; i++)
						if (calls[i].Target is Object && map.TryGetValue((Object)calls[i].Target, out mapped))
							calls[i] = (Events.UnityAction)Delegate.CreateDelegate(typeof(Events.UnityAction), mapped, calls[i].Method);
				}
				else if (v is IList && (v is Array || v.GetType().IsGenericType))
				{
					var list = (IList)v;
					for (int i = 0; i < list.Count; i++)
						if (list[i] is Object && map.TryGetValue((Object)list[i], out mapped)) list[i] = mapped;
				}
			}
		}

		internal virtual Object CloneFields()
		{
			var copy = (Object)MemberwiseClone();
			copy.instanceId = nextId++;
			copy.destroyed = false;
			if (copy is ScriptableObject) Engine.TrackAsset(copy);
			return copy;
		}

		// ---- Destroy ----

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.DestroyLater(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			// In this stub, calling it on a child marks that child's root; Unity only warns and
			// keeps nothing unless the object is a root.
			Transform root = go.transform;
			while (root.parent != null) root = root.parent;
			root.gameObject.keptOnLoad = true;
		}

		// ---- Find ----

		/// The first live object of the type, on an active GameObject (or a loaded asset).
		public static Object FindObjectOfType(Type type)
		{
			List<Object> all = Engine.FindAll(type, false);
			return all.Count > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> all = Engine.FindAll(typeof(T), false);
			var r = new T[all.Count];
			for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
			return r;
		}

	}
}
