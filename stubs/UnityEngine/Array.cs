// Stand-in for UnityScript's Array (UnityScript.Lang), written for this project: the members that
// the scripts call. Not Unity's code.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } }

		public void Push(object item)
		{
			items.Add(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
	}
}
