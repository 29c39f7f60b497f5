/*
 * Pairs a key list with a value list. Because this struct stores ArrayList references, a copy
 * still shares both lists with the original.
 */
namespace PB
{
	using System.Collections;
	public struct KeyValue
	{
		private ArrayList key; private ArrayList val;
		public ArrayList Key
		{
			get { return this.key; }
			set { this.key = value; }
		}
		public ArrayList Value
		{
			get { return this.val; }
			set { this.val = value; }
		}

		public KeyValue(ArrayList key, ArrayList val)
		{
			this.key = key; this.val = val;
		}
	}
}
