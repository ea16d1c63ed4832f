// Stand-in for UnityScript's and Boo's runtime libraries (not their code): the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public void Add(object value) => items.Add(value);
		public void Remove(object value) => items.Remove(value);
		public void RemoveAt(int index) => items.RemoveAt(index);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

		// Writes a value-type element back into its collection; the scripts loop over references, so
		// there is nothing to write back.
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type type) => type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
	}
}
