// Stand-in of the UnityScript/Boo runtime that Unity 4 ships (UnityScript.Lang, Boo.Lang,
// Boo.Lang.Runtime), written for this project from the languages' documented behaviour. It is not
// Unity's or Boo's code; it holds only the members the game's converted scripts call.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace UnityScript.Lang
{
	// UnityScript's untyped, growable Array: setting an index past the end grows it (new places null).
	// Count, RemoveAt and enumeration come from CollectionBase.
	public class Array : CollectionBase
	{
		public Array() { }

		public int length { get { return InnerList.Count; } }

		public object this[int index]
		{
			get { return InnerList[index]; }
			set {
				while (InnerList.Count <= index) InnerList.Add(null);
				InnerList[index] = value;
			}
		}

		public int Add(object value) { return InnerList.Add(value); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(int value) { return value; }
	}

	public static class UnityRuntimeServices
	{
		// The enumerator of a for-in loop over an untyped value; nothing to enumerate when the value
		// is null or not enumerable.
		public static IEnumerator GetEnumerator(object obj)
		{
			IEnumerable e = obj as IEnumerable;
			return e != null ? e.GetEnumerator() : new object[0].GetEnumerator();
		}

		// UnityScript calls this after the loop body with the loop variable's value, to write a changed
		// value type back into a list. The game's loops only pass back the element they read, so there
		// is nothing to write.
		public static void Update(IEnumerator e, object newValue) { }
	}
}

// The namespace Boo.Lang, which TouchControl imports, exists as the parent of Boo.Lang.Runtime; it
// needs no type of its own.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's ==: a user-defined == of the operands' types first (so a destroyed UnityEngine.Object
		// equals null), then numbers by value, then Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			MethodInfo op = FindEquality(lhs, rhs, lhs) ?? FindEquality(lhs, rhs, rhs);
			if (op != null) return (bool)op.Invoke(null, new object[] { lhs, rhs });
			if (lhs == null || rhs == null) return false;
			if (IsNumber(lhs.GetType()) && IsNumber(rhs.GetType()))
			{
				if (lhs is float || lhs is double || rhs is float || rhs is double)
					return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
				return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture) == Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
			}
			return lhs.Equals(rhs);
		}

		static MethodInfo FindEquality(object lhs, object rhs, object owner)
		{
			if (owner == null) return null;
			foreach (MethodInfo m in owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if (m.Name != "op_Equality" || m.ReturnType != typeof(bool)) continue;
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 2 && Accepts(p[0].ParameterType, lhs) && Accepts(p[1].ParameterType, rhs)) return m;
			}
			return null;
		}

		static bool Accepts(Type t, object value)
		{
			return value == null ? !t.IsValueType : t.IsInstanceOfType(value);
		}

		static bool IsNumber(Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return !t.IsEnum;
				default:
					return false;
			}
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

		// The value itself when it already has the type (null stays null); a number converted to another
		// number type; otherwise the value unchanged, so the caller's cast fails as it would in Boo.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (IsNumber(value.GetType()) && IsNumber(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			return value;
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + Text(rhs); }
		public static string op_Addition(object lhs, string rhs) { return Text(lhs) + rhs; }

		static string Text(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture) ?? string.Empty; }
	}
}
