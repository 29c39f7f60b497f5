/*
 * Holds the sheet space left over across and down after the counted blanks. BoxYaoHe and Plane use
 * the two-value constructor, which zeroes the second pair.
 */
namespace PB
{
	public struct PBLeft
	{
		private int hLeft;		private int vLeft;
		private int hLeft2;		private int vLeft2;
		public int HLeft
		{
			get { return this.hLeft; }
			set { this.hLeft = value; }
		}
		public int VLeft
		{
			get { return this.vLeft; }
			set { this.vLeft = value; }
		}
		public int HLeft2
		{
			get { return this.hLeft2; }
			set { this.hLeft2 = value; }
		}
		public int VLeft2
		{
			get { return this.vLeft2; }
			set { this.vLeft2 = value; }
		}

		public PBLeft(int hLeft,int vLeft)
		{
			this.hLeft	= hLeft;	this.hLeft2	=	0;
			this.vLeft	= vLeft;	this.vLeft2 =	0;
		}
		
		/// <summary>
		/// This form sets VLeft2 but keeps HLeft2 at zero.
		/// </summary>
		public PBLeft(int hLeft,int vLeft,int vLeft2)
		{
			this.hLeft	= hLeft;	this.hLeft2 = 0;
			this.vLeft	= vLeft;	
			this.vLeft2	= vLeft2;
		}

		public PBLeft(int hLeft,int hLeft2,int vLeft,int vLeft2)
		{
			this.hLeft	= hLeft;	this.hLeft2 = hLeft2;
			this.vLeft	= vLeft;	this.vLeft2 = vLeft2;
		}
	}
}
