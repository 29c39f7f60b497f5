/*
 * Lays out plain length-by-width rectangles on a sheet through the same property chain as
 * BoxYaoHe, but without overlapping rows. Offset is the rectangle plus the gap in both directions,
 * so counts, leftover and used area follow plain grid arithmetic. A nonzero DPCount.HBoxN fixes
 * the count and zeroes the leftover.
 */
namespace PB
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	public class Plane : BoxShape, IBox
	{
		#region //构造函数
		public Plane() : base() {}

		#endregion

		#region //属性
		
		public PBSize BoxShapeLAW
		{
			get 
			{ return new PBSize(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth); }
		}

		public PBCount BoxShapeCount
		{
			get
			{
				if (this.DPCount.HBoxN != 0) return this.DPCount;
				// In each direction, the sheet less YaoKou is divided by the stride, plus one when
				// the leftover holds a bare rectangle. Example: length 100, gap 5, sheet 845,
				// YaoKou 10 gives 835 / 105 = 7, and the leftover 100 ≥ 100, so 8.
				int pbhnumber = (this.Paper.HNumber - this.YaoKou.HNumber) / this.Offset.HOffset;
				if ((this.Paper.HNumber  - this.YaoKou.HNumber- pbhnumber * this.Offset.HOffset) >= this.BoxShapeLAW.HNumber)
					pbhnumber++;
				int pbvnumber = ( this.Paper.VNumber - this.YaoKou.VNumber) / this.Offset.VOffset;
				if ((this.Paper.VNumber  - this.YaoKou.VNumber- pbvnumber * this.Offset.VOffset) >= this.BoxShapeLAW.VNumber)
					pbvnumber++;

				return new PBCount(pbhnumber,pbvnumber);
			}
		}

		public PBLeft PaperLeft
		{
			get
			{
				if (this.DPCount.HBoxN != 0) return new PBLeft(0,0);
				int pbhnumber; int pbvnumber;
				if (this.BoxShapeCount.BoxCount != 0)
				{
					// The last trailing gap is added back. For a sheet of 830 with the same sizes,
					// the count is 7, so 820 - 7·105 + 5 = 90.
					pbhnumber	= this.Paper.HNumber - this.YaoKou.HNumber
						- this.BoxShapeCount.HBoxN * this.Offset.HOffset + this.Distance.HNumber ;
					pbvnumber	= this.Paper.VNumber - this.YaoKou.VNumber 
						- this.BoxShapeCount.VBoxN * this.Offset.VOffset + this.Distance.VNumber ;
				}
				else 
				{
					pbhnumber = this.Paper.HNumber ;
					pbvnumber = this.Paper.VNumber ;
				}
				
				return new PBLeft(pbhnumber,pbvnumber);
			}
		}

		public PBOffset Offset
		{
			get
			{
				int pboffsethnumber = this.BoxShapeLAW.HNumber + this.Distance.HNumber ;
				int pboffsetvnumber = this.BoxShapeLAW.VNumber + this.Distance.VNumber ;
				return new PBOffset(pboffsethnumber,pboffsetvnumber);
			}
		}

		public PBSize BoxShapeUniteLAW
		{
			get
			{
				if (this.DPCount.HBoxN != 0) 
				{
					// In DP mode the used area is count times stride, less one gap, plus YaoKou.
					// For example, 8 columns give 8·105 - 5 + 10 = 845.
					int pbhnumber = this.Offset.HOffset * this.BoxShapeCount.HBoxN - this.Distance.HNumber + this.YaoKou.HNumber; 
					int pbvnumber = this.Offset.VOffset * this.BoxShapeCount.VBoxN - this.Distance.VNumber + this.YaoKou.VNumber;
					return new PBSize(pbhnumber,pbvnumber);
				}
				int pbhnumber2= this.Paper.HNumber - this.YaoKou.HNumber - this.PaperLeft.HLeft;
				int pbvnumber2 = this.Paper.VNumber  - this.YaoKou.VNumber - this.PaperLeft.VLeft;
				return new PBSize(pbhnumber2,pbvnumber2);
			}
		}
		#endregion

		#region //公共方法
		public void setPBPoints(Point ltPoint,string direction)
		{}
		#endregion


		#region //Graphics,BoxImageList
		public void paintShape(Point ltPoint,string direction)
		{
			Size size0 = new Size(this.BoxShapeLAW.HNumber,this.BoxShapeLAW.VNumber);
			drawRectangle(ltPoint,size0);
		}


		/// <summary>
		/// Places each rectangle n and m strides from YaoKou, recomputing the stride inline rather
		/// than reading Offset. Unlike BoxYaoHe, the canvas is not cleared first.
		/// </summary>
		public PBResults paintMultiShape()
		{
			for (int n = 0; n < this.BoxShapeCount.HBoxN; n++)
			{
				for (int m = 0; m < this.BoxShapeCount.VBoxN; m++)
				{
					int x = n * (this.BoxShapeLAW.HNumber + Distance.HNumber) + this.YaoKou.HNumber;
					int y = m * (this.BoxShapeLAW.VNumber + Distance.VNumber) + this.YaoKou.VNumber;
					Point pointo = new Point(x,y);
					paintShape(pointo,"up");
				}
			}
			
			return this.results();
		}

		/// <summary>
		/// Gathers the same figures as BoxYaoHe, but without the shortfall warnings and without
		/// BoxBII.
		/// </summary>
		public PBResults results()
		{
			PBResults results = new PBResults();
			results.BoxSort		= PB.BoxSort.Plane;
			results.BoxLWH		= this.BoxLWH;

			results.Distance	= this.Distance;
			results.PaperSize	= this.Paper;
			if (this.DPCount.HBoxN != 0) results.PaperSize = this.BoxShapeUniteLAW;

			results.BoxShapeLAW	= this.BoxShapeLAW;
			results.Offset		= this.Offset;
			
			results.PaperLeft	= this.PaperLeft;

			results.BoxShapeCount=this.BoxShapeCount;
			results.UniteLAW	= this.BoxShapeUniteLAW;

			ArrayList pbmessages = new ArrayList();
			int tempcount = this.BoxShapeCount.BoxCount;
			// The paper is turned for one count, then turned back.
			this.Paper = new PBSize(this.Paper.VNumber,this.Paper.HNumber);
			int tempcount2 = this.BoxShapeCount.BoxCount;
			this.Paper = new PBSize(this.Paper.VNumber,this.Paper.HNumber);
			
			// Outside DP mode, equal counts mean turning the sheet gains nothing. In DP mode both
			// reads return DPCount, so the message is skipped.
			if (tempcount == tempcount2)
				if (this.DPCount.HBoxN == 0)
				pbmessages.Add("此结构横竖拼法一致");

			results.PBMessages = pbmessages;


			return results;
		}

		#endregion
	}
}
