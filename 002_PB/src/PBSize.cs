/*
 * An integer pair, HNumber across and VNumber down, used for sheet sizes, blank sizes, spacing and
 * used areas.
 */
namespace PB
{
	public struct PBSize
	{
		private int hNumber; private int vNumber;
		public int HNumber 
		{
			get {return this.hNumber;  } set { this.hNumber = value; }
		}
		public int VNumber 
		{
			get {return this.vNumber;  } set { this.vNumber = value; }
		}
		
		public PBSize(int hNumber,int vNumber)
		{
			this.hNumber = hNumber;
			this.vNumber = vNumber;
		}


	}
}
