// Plain stand-in for UnityScript's Array (not Unity's code): the constructor, length and indexer
// that shaft_spawner01 uses.
namespace UnityScript.Lang
{
	public class Array
	{
		readonly object[] items;

		public Array(params object[] items) { this.items = items; }

		public int length => items.Length;

		public object this[int index] => items[index];
	}
}
