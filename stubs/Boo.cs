// Stand-in for the UnityScript runtime that converted scripts import (Boo.Lang, Boo.Lang.Runtime,
// UnityScript.Lang): Hash, string addition, coercion, the dynamic Array and its enumerator.
using System;
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// UnityScript's + where one side is a string: the two joined as text.
		public static string op_Addition(object left, object right) => string.Concat(left, right);

		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public int length => items.Count;
		public void Push(object value) => items.Add(value);
		public void Remove(object value) => items.Remove(value);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
	}
}
