// Stand-in for the engine's Object base class (null semantics of destroyed objects, Destroy,
// Instantiate) and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		// dying: being destroyed (OnDisable/OnDestroy running); destroyed: gone.
		internal bool destroyed, dying;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null and converts to false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// At the end of the frame.
		public static void Destroy(Object obj) { Player.Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Player.DestroyNow(obj); }

		// A GameObject (or a component's GameObject) is copied with its children and components;
		// a Material gets a copy.
		public static Object Instantiate(Object original)
		{
			if (original is GameObject) return Player.Clone((GameObject)original, null);
			if (original is Component)
			{
				Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
				Player.Clone(((Component)original).gameObject, map);
				return map[original];
			}
			if (original is Material) return new Material((Material)original);
			return original;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
