/*
 * Sizes, counts and draws blanks of this box style on a sheet. BoxShapeLAW gives one blank's flat
 * size, Offset gives the stride between blanks, and BoxShapeCount gives how many fit once YaoKou
 * is taken off. PaperLeft and BoxShapeUniteLAW then give the leftover and used area, and results()
 * gathers all of them. Each property recomputes from the current fields on every read. A nonzero
 * DPCount.HBoxN switches to that fixed count with zero leftover.
 */
namespace PB
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	public class BoxYaoHe : BoxShape, IBox
	{
		#region //构造函数
		public BoxYaoHe() : base() {}

		#endregion

		#region //属性
		
		/// <summary>
		/// Width is the binding plus two width panels and two height panels. Height is two insert
		/// tongues plus two heights plus the length. For example, L100 W50 H30 with binding 15 and
		/// tongue 20 gives 175 by 200, the same span setPBPoints builds.
		/// </summary>
		public PBSize BoxShapeLAW
		{
			get 
			{ 
				int pbhnumber = (this.BoxLWH.BoxHeight + this.BoxLWH.BoxWidth) * 2 + this.BoxBII.BoxBinding;
				int pbvnumber = (this.BoxBII.BoxInsertTongue + this.BoxLWH.BoxHeight) * 2 + this.BoxLWH.BoxLength; 
				return new PBSize(pbhnumber,pbvnumber);
			}
		}

		/// <summary>
		/// Columns are the sheet width less YaoKou divided by HOffset, plus one when the leftover
		/// holds a bare blank, since the last blank needs no trailing gap. A row is dropped when
		/// the leftover plus VDistance is under BoxHeight plus insert tongue, the extra the last
		/// overlapping row needs. Example: 690 / 155 = 4, and 70 + 5 ≥ 50, so four rows stay.
		/// </summary>
		public PBCount BoxShapeCount
		{
			get
			{
				if (this.DPCount.HBoxN != 0) return this.DPCount;
				// A zero HOffset or VOffset makes these integer divisions throw
				// DivideByZeroException.
				int pbhnumber = (this.Paper.HNumber - this.YaoKou.HNumber) / this.Offset.HOffset;
				if ((this.Paper.HNumber - this.YaoKou.HNumber - pbhnumber * this.Offset.HOffset) >= this.BoxShapeLAW.HNumber) pbhnumber++;
				int pbvnumber = (this.Paper.VNumber - this.YaoKou.VNumber) / this.Offset.VOffset;
				if ((this.Paper.VNumber - this.YaoKou.VNumber - pbvnumber * this.Offset.VOffset + this.Distance.VNumber) < (this.BoxLWH.BoxHeight+this.BoxBII.BoxInsertTongue))
					if (pbvnumber > 0) pbvnumber --; else if ((this.Paper.VNumber - this.YaoKou.VNumber - pbvnumber * this.Offset.VOffset) >= this.BoxShapeLAW.VNumber) pbvnumber++;
				return new PBCount(pbhnumber,pbvnumber);
			}
		}

		/// <summary>
		/// The horizontal leftover adds back the last trailing gap, and the vertical leftover also
		/// subtracts the last row's overhang. For an 800 by 700 sheet with YaoKou 10 and gap 5: 790
		/// - 4×180 + 5 = 75 across, and 690 - 620 + 5 - 50 = 25 down. When nothing fits, the whole
		/// sheet is returned.
		/// </summary>
		public PBLeft PaperLeft
		{
			get
			{
				if (this.DPCount.HBoxN != 0) return new PBLeft(0,0);
				int pbhnumber; int pbvnumber;
				if (this.BoxShapeCount.BoxCount != 0)
				{
					pbhnumber	= this.Paper.HNumber - this.YaoKou.HNumber
						- this.BoxShapeCount.HBoxN * this.Offset.HOffset + this.Distance.HNumber ;
					pbvnumber	= this.Paper.VNumber - this.YaoKou.VNumber 
						- this.BoxShapeCount.VBoxN * this.Offset.VOffset + this.Distance.VNumber - (this.BoxBII.BoxInsertTongue+this.BoxLWH.BoxHeight);
				}
				else 
				{
					pbhnumber = this.Paper.HNumber ;
					pbvnumber = this.Paper.VNumber ;
				}
				return new PBLeft(pbhnumber,pbvnumber);
			}
		}

		/// <summary>
		/// The vertical stride is the blank height plus the gap, minus BoxHeight and insert tongue,
		/// here 200 + 5 - 50 = 155. As a result, consecutive rows overlap by 45.
		/// </summary>
		public PBOffset Offset
		{
			get
			{
				int pboffsethnumber = this.BoxShapeLAW.HNumber + this.Distance.HNumber ;
				int pboffsetvnumber = this.BoxShapeLAW.VNumber + this.Distance.VNumber - (this.BoxLWH.BoxHeight+this.BoxBII.BoxInsertTongue);

				return new PBOffset(pboffsethnumber,pboffsetvnumber);
			}
		}
		

		/// <summary>
		/// Outside DP mode this is the sheet less YaoKou and PaperLeft, e.g. 800 - 10 - 75 = 715.
		/// In DP mode it is rebuilt from the fixed count and the strides.
		/// </summary>
		public PBSize BoxShapeUniteLAW
		{
			get
			{
				if (this.DPCount.HBoxN != 0) 
				{
					int pbhnumber = this.Offset.HOffset * this.BoxShapeCount.HBoxN - this.Distance.HNumber + this.YaoKou.HNumber; 
					int pbvnumber = this.Offset.VOffset * this.BoxShapeCount.VBoxN + (this.BoxShapeLAW.VNumber-this.Offset.VOffset) - this.Distance.VNumber + this.YaoKou.VNumber ; 
					return new PBSize(pbhnumber,pbvnumber);
				}
				int pbhnumber2 = this.Paper.HNumber - this.YaoKou.HNumber - this.PaperLeft.HLeft;
				int pbvnumber2 = this.Paper.VNumber - this.YaoKou.VNumber - this.PaperLeft.VLeft;
				return new PBSize(pbhnumber2,pbvnumber2);
			}
		}
		#endregion

		#region //公共方法
		/// <summary>
		/// Fills six x and six y positions from the corner. Across: binding, width, height, width,
		/// height. Down: insert tongue, height, length, height, insert tongue. pbX[5] and pbY[5]
		/// therefore end one BoxShapeLAW from the corner.
		/// </summary>
		public void setPBPoints(Point ltPoint,string direction)
		{
			this.pbX[0] = ltPoint.X;
			this.pbX[1] = this.pbX[0] + this.BoxBII.BoxBinding ;
			this.pbX[2] = this.pbX[1] + this.BoxLWH.BoxWidth ;
			this.pbX[3] = this.pbX[2] + this.BoxLWH.BoxHeight;
			this.pbX[4] = this.pbX[3] + this.BoxLWH.BoxWidth ;
			this.pbX[5] = this.pbX[4] + this.BoxLWH.BoxHeight;

			this.pbY[0] =  ltPoint.Y;
			this.pbY[1] = this.pbY[0] + this.BoxBII.BoxInsertTongue;
			this.pbY[2] = this.pbY[1] + this.BoxLWH.BoxHeight;
			this.pbY[3] = this.pbY[2] + this.BoxLWH.BoxLength ;
			this.pbY[4] = this.pbY[3] + this.BoxLWH.BoxHeight  ;
			this.pbY[5] = this.pbY[4] + this.BoxBII.BoxInsertTongue;
		}
		#endregion

		#region //Graphics,BoxImageList

		public void paintShape(Point ltPoint,string direction)
		{
			// Refills pbX and pbY for this origin before any panel below is drawn.
			setPBPoints(ltPoint,"up");
			Size szInsertTongue = new Size(this.BoxLWH.BoxWidth,this.BoxBII.BoxInsertTongue);
			Size szInnerTongueW = new Size(this.BoxLWH.BoxHeight,this.BoxBII.BoxInnerTongue);

			drawInsertTongue(PBPoint(1,0),szInsertTongue,0);
			drawRectangle(PBPoint(1,1),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawInnerTongue(PBPoint(2,2),szInnerTongueW,1);
			drawInnerTongue(PBPoint(5,2),szInnerTongueW,0);
			drawBinding(PBPoint(0,2),new Size(this.BoxBII.BoxBinding,this.BoxLWH.BoxLength),2);
			drawRectangle(PBPoint(1,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxLength));
			drawRectangle(PBPoint(2,2),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxLength));
			drawRectangle(PBPoint(3,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxLength));
			drawRectangle(PBPoint(4,2),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxLength));
			drawInnerTongue(PBPoint(3,3),szInnerTongueW,2);
			drawRectangle(PBPoint(3,3),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawInnerTongue(PBPoint(4,3),szInnerTongueW,3);
			drawInsertTongue(PBPoint(3,4),szInsertTongue,1);
		}

		/// <summary>
		/// Clears the canvas to white, then draws one blank per column and row at n·HOffset and
		/// m·VOffset from YaoKou, so rows land on the overlapping stride.
		/// </summary>
		public PBResults paintMultiShape()
		{
			Canvas.Clear(Color.White);
			for (int n = 0; n < this.BoxShapeCount.HBoxN; n++)
			{
				for (int m = 0; m < this.BoxShapeCount.VBoxN; m++)
				{
					int x = n * this.Offset.HOffset + this.YaoKou.HNumber;
					int y = m * this.Offset.VOffset + this.YaoKou.VNumber ;
					Point pointo = new Point(x,y);
					paintShape(pointo,"up");
				}
			}

			return this.results();
		}

		public PBResults results()
		{
			PBResults results = new PBResults();
			results.BoxSort		= PB.BoxSort.YaoHe;
			results.BoxLWH		= this.BoxLWH;
			results.BoxBII		= this.BoxBII;
			results.Distance	= this.Distance;
			results.PaperSize	= this.Paper;
			if (this.DPCount.HBoxN != 0) results.PaperSize = this.BoxShapeUniteLAW;

			results.BoxShapeLAW	= this.BoxShapeLAW;
			results.Offset		= this.Offset;
			
			results.PaperLeft	= this.PaperLeft;

			results.BoxShapeCount=this.BoxShapeCount;
			results.UniteLAW	= this.BoxShapeUniteLAW;	

			ArrayList pbmessages = new ArrayList();
			int pbOffset = 0;
			if (this.BoxShapeCount.BoxCount != 0)
			{
				// Warns when the leftover comes within 5 of one more stride, reporting the
				// shortfall in mm with advice to adjust binding, tongue or spacing, or pick
				// another sheet cut. Example: HLeft 177 against HOffset 180 gives 3.
				if (this.PaperLeft.HLeft + 5 >= this.Offset.HOffset)
				{
					pbOffset = this.Offset.HOffset - this.PaperLeft.HLeft;
					pbmessages.Add("横向 差 " + pbOffset +"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
				
				if (this.PaperLeft.VLeft + (this.BoxShapeLAW.VNumber-this.Offset.VOffset) + 5 >= this.BoxShapeLAW.VNumber)
				{
					pbOffset = this.BoxShapeLAW.VNumber - (this.PaperLeft.VLeft + (this.BoxShapeLAW.VNumber-this.Offset.VOffset));
					pbmessages.Add("竖向 差 " + pbOffset +"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
			}

			int tempcount = this.BoxShapeCount.BoxCount;
			// Swapping the paper makes the next count read use the rotated sheet; it is swapped
			// back after that count.
			this.Paper = new PBSize(this.Paper.VNumber,this.Paper.HNumber);
			int tempcount2 = this.BoxShapeCount.BoxCount;
			this.Paper = new PBSize(this.Paper.VNumber,this.Paper.HNumber);
			
			// In DP mode both reads return DPCount and always match, so the same-layout message is
			// kept out.
			if (tempcount == tempcount2)
				if (this.DPCount.HBoxN == 0)
				pbmessages.Add("此结构横竖拼法一致");
			
			results.PBMessages = pbmessages;


			return results;
		}
		#endregion

	}
}
