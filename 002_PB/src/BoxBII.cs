/*
 * Holds four whole-number allowances for a box blank: binding, insert tongue, inner tongue and
 * bottom height. BoxYaoHe adds them around the length, width and height from BoxLWH when it sizes
 * and draws a blank.
 */
namespace PB
{
	public struct BoxBII
	{
		private int boxBinding;
		private int boxInsertTongue;
		private int boxInnerTongue;
		private int boxBottomHeight;
		public int BoxBinding
		{
			get { return this.boxBinding; }
			set { this.boxBinding = value; }
		}
		public int BoxInsertTongue
		{
			get { return this.boxInsertTongue; }
			set { this.boxInsertTongue = value; }
		}
		public int BoxInnerTongue
		{
			get { return this.boxInnerTongue; }
			set { this.boxInnerTongue = value; }
		}
		public int BoxBottomHeight
		{
			get { return this.boxBottomHeight; }
			set { this.boxBottomHeight = value; }
		}

		/// <summary>
		/// The three-value form sets bottom height to zero, and BoxYaoHe reads only the other three
		/// allowances.
		/// </summary>
		public BoxBII(int boxBinding,int boxInsertTongue,int boxInnerTongue)
		{
			this.boxBinding = boxBinding;
			this.boxInsertTongue = boxInsertTongue;
			this.boxInnerTongue = boxInnerTongue;
			this.boxBottomHeight = 0;
		}

		public BoxBII(int boxBinding,int boxInsertTongue,int boxInnerTongue,int boxBottomHeight)
		{
			this.boxBinding = boxBinding;
			this.boxInsertTongue = boxInsertTongue;
			this.boxInnerTongue = boxInnerTongue;
			this.boxBottomHeight = boxBottomHeight;
		}
	}
}
