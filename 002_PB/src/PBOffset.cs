/*
 * Holds the stride between neighbouring blank origins across and down. BoxYaoHe and Plane build it
 * with the two-value constructor, leaving HOffset2 and VOffset2 at zero.
 */
namespace PB
{
	public struct PBOffset
	{
		private int hOffset; private int vOffset;
		private int hOffset2; private int vOffset2;
		public int HOffset
		{
			get { return this.hOffset; }
			set { this.hOffset = value; }
		}
		public int VOffset
		{
			get { return this.vOffset; }
			set { this.vOffset = value; }
		}
		public int HOffset2
		{
			get { return this.hOffset2; }
			set { this.hOffset2 = value; }
		}
		public int VOffset2
		{
			get { return this.vOffset2; }
			set { this.vOffset2 = value; }
		}

		public PBOffset(int hOffset,int vOffset)
		{
			this.hOffset	= hOffset;	this.hOffset2	= 0;
			this.vOffset	= vOffset;	this.vOffset2	= 0;
		}
		
		/// <summary>
		/// Three values set VOffset2 only; HOffset2 stays zero, matching the three-value PBLeft
		/// form.
		/// </summary>
		public PBOffset(int hOffset,int vOffset,int vOffset2)
		{
			this.hOffset	= hOffset;	this.hOffset2 = 0;
			this.vOffset	= vOffset;	
			this.vOffset2	= vOffset2;
		}

		public PBOffset(int hOffset,int hOffset2,int vOffset,int vOffset2)
		{
			this.hOffset	= hOffset;	this.hOffset2 = hOffset2;
			this.vOffset	= vOffset;	this.vOffset2 = vOffset2;
		}
	}
}
