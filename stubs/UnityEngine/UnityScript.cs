// Stand-in of the UnityScript runtime that Unity 4 ships (UnityScript.Lang), written for this project
// from the language's documented behaviour. It is not Unity's code; it holds only the members the
// game's scripts call.
using System.Collections;

namespace UnityScript.Lang
{
	// UnityScript's untyped, growable Array: setting an index past the end grows it. Count, RemoveAt and
	// enumeration come from CollectionBase.
	public class Array : CollectionBase
	{
		public Array() { }

		public int length { get { return InnerList.Count; } }

		public object this[int index]
		{
			get { return InnerList[index]; }
			set {
				while (index >= InnerList.Count) InnerList.Add(null);
				InnerList[index] = value;
			}
		}

		public int Add(object value) { return InnerList.Add(value); }
	}
}
