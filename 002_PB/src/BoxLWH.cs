/*
 * Carries a box's length, width and height. Plane reads only length and width, which the two-value
 * constructor covers by zeroing height, while BoxYaoHe needs all three.
 */
namespace PB
{
	public struct BoxLWH
	{
		private int boxLength; private int boxWidth; private int boxHeight;
		public int BoxLength 
		{
			get {return this.boxLength;  } set { this.boxLength = value; }
		}
		public int BoxWidth 
		{
			get {return this.boxWidth;  } set { this.boxWidth = value; }
		}
		public int BoxHeight 
		{
			get {return this.boxHeight;  } set { this.boxHeight = value; }
		}
			
		public BoxLWH(int boxLength,int boxWidth,int boxHeight)
		{
			this.boxLength = boxLength;
			this.boxWidth = boxWidth;
			this.boxHeight = boxHeight;
		}
		public BoxLWH(int boxLength,int boxWidth)
		{
			this.boxLength = boxLength;
			this.boxWidth = boxWidth;
			this.boxHeight = 0;
		}
	}
}
