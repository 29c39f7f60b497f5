/*
 * Holds how many blanks fit across and down, with optional second counts HBoxN2 and VBoxN2. The
 * two-value constructor zeroes both second counts.
 */
namespace PB
{
	public struct PBCount
	{
		private int hBoxN; private int vBoxN;
		private int hBoxN2; private int vBoxN2;

		public int HBoxN
		{
			get { return this.hBoxN; }
			set { this.hBoxN = value; }
		}
		public int VBoxN
		{
			get { return this.vBoxN; }
			set { this.vBoxN = value; }
		}
		public int HBoxN2
		{
			get { return this.hBoxN2; }
			set { this.hBoxN2 = value; }
		}
		public int VBoxN2
		{
			get { return this.vBoxN2; }
			set { this.vBoxN2 = value; }
		}
		/// <summary>
		/// With only VBoxN2 set and different from VBoxN, columns count as alternating VBoxN and
		/// VBoxN2 boxes, starting with VBoxN. For HBoxN 3, VBoxN 4 and VBoxN2 3, that gives 4·2 +
		/// 3·1 = 11. HBoxN2 is handled the same way over rows. Every other case is HBoxN times
		/// VBoxN.
		/// </summary>
		public int BoxCount
		{
			get
			{
				if ((this.hBoxN2 == 0) && (this.vBoxN2 == 0)) return this.hBoxN * this.vBoxN;
				
				if (this.hBoxN2 == 0 && this.vBoxN2 != 0 && this.vBoxN != this.vBoxN2)
				{
					if (this.hBoxN %2 == 0) return ((this.vBoxN + this.vBoxN2) * this.hBoxN / 2);
					return (this.vBoxN * (this.hBoxN + 1) / 2 + this.vBoxN2 * (this.hBoxN - 1) / 2);
				}

				if (this.hBoxN2 != 0 && this.hBoxN != this.hBoxN2 && this.vBoxN2 == 0)
				{
					if (this.vBoxN %2 == 0) return ((this.hBoxN + this.hBoxN2) * this.vBoxN / 2);
					return (this.hBoxN * (this.vBoxN + 1) / 2 + this.hBoxN2 * (this.vBoxN - 1) / 2);
				}

				if (this.hBoxN2 != 0 && this.vBoxN2 != 0 && this.hBoxN2 != this.hBoxN && this.vBoxN2 != this.vBoxN)
					return this.hBoxN * this.vBoxN;

				return this.hBoxN * this.vBoxN;
			}
		}
		
		public PBCount(int hBoxN,int vBoxN)
		{
			this.hBoxN	= hBoxN;	this.hBoxN2 = 0;
			this.vBoxN	= vBoxN;	this.vBoxN2	= 0;
		}
		
		public PBCount(int hBoxN,int hBoxN2,int vBoxN)
		{
			this.hBoxN	= hBoxN;	this.hBoxN2 = hBoxN2;
			this.vBoxN	= vBoxN;	this.vBoxN2	= 0;
		}

		public PBCount(int hBoxN,int hBoxN2,int vBoxN,int vBoxN2)
		{
			this.hBoxN	= hBoxN;	this.hBoxN2 = hBoxN2;
			this.vBoxN	= vBoxN;	this.vBoxN2	= vBoxN2;
		}
	}


}
