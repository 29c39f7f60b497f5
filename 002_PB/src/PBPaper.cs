/*
 * Holds a sheet's length and width as integers. BoxYaoHe and Plane take sheet sizes as PBSize
 * rather than this type.
 */
namespace PB
{
	public struct PBPaper
	{
		private int paperLength; private int paperWidth;
		public int PaperLength 
		{
			get {return this.paperLength;  } set { this.paperLength = value; }
		}
		public int PaperWidth 
		{
			get {return this.paperWidth;  } set { this.paperWidth = value; }
		}
		
		public PBPaper(int paperLength,int paperWidth)
		{
			this.paperLength = paperLength;
			this.paperWidth = paperWidth;
		}
	}
}
