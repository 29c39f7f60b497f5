/*
 * Packs elliptical blanks in staggered rows. Odd rows move right by half a column pitch, and the
 * row pitch is the blank height times sin 60°, as in hexagonal packing of circles. Even and odd
 * rows get their own column counts. BoxShapeCount, PaperLeft and BoxShapeUniteLAW derive from
 * Paper, YaoKou and Offset unless DPCount presets the counts, and paintMultiShape adds each
 * ellipse to the inherited path before returning results.
 */
using System;
using System.Collections;
using System.Drawing;
namespace PB
{
	/// <summary>
	/// 圆桌开盖
	/// </summary>
	public class BoxEllipse:BoxShape,IBox
	{
		private int InnerOffset
		{
			// Half the column pitch, rounded down: 105 gives 52.
			get {return Offset.HOffset/2;}
		}
		public BoxEllipse()
		{
		}



		public PBSize BoxShapeLAW		//盒型规格（纸上占位）
		{
			get
			{
				// The ellipse's bounding box, length by width.
				int hNumber = BoxLWH.BoxLength;
				int vNumber = BoxLWH.BoxWidth;

				return new PBSize(hNumber,vNumber);
			}
		}
		
		public PBCount BoxShapeCount//数量
		{
			// Even rows count whole pitches, plus one if the remainder holds a blank; odd rows do
			// the same after the InnerOffset shift. The row count, when above 0, drops by one if
			// the last row's extra height (blank height minus pitch) does not fit. Example: for
			// 100 by 100 with gap 5, width 760 gives 7 even and 6 odd; height 550 at pitch 91
			// gives 6 with 4 left, below 9, so 5.
			get
			{
				//当传入盒数量是交叠时（暂不考虑交穿），则按交叠算
				if(DPCount.HBoxN != 0) 
				{
					// Preset counts give odd rows as many blanks as even ones.
					PBCount pbc = DPCount;
					pbc.HBoxN2 = pbc.HBoxN;
					return pbc;
				}
				//横向数量			
				int hNumber= (Paper.HNumber-YaoKou.HNumber)/Offset.HOffset;//从外高开始的行			
				//判断是否留有足够空间
				if(Paper.HNumber-YaoKou.HNumber-hNumber*Offset.HOffset>= BoxShapeLAW.HNumber ) hNumber ++;
				//横向数量			
				int hNumber2 =(Paper.HNumber-YaoKou.HNumber-InnerOffset)/Offset.HOffset;//从内高开始的行			
				//判断最后一行是否留有足够空间
				if( Paper.HNumber-YaoKou.HNumber-InnerOffset-hNumber2*Offset.HOffset >=BoxShapeLAW.HNumber)hNumber2 ++;
				//纵向数量
				int vNumber=(Paper.VNumber-YaoKou.VNumber)/Offset.VOffset;
				//判断最后一个盒子是否有足够空间
				if(Paper.VNumber-YaoKou.VNumber-vNumber*Offset.VOffset < BoxShapeLAW.VNumber - Offset.VOffset)
					if(vNumber >0 ) vNumber --;
					else 
						if(Paper.VNumber-YaoKou.VNumber-vNumber*Offset.VOffset >= BoxShapeLAW.VNumber ) vNumber ++;



				return new PBCount(hNumber,hNumber2,vNumber);
			}

		}
		//纸的残留
		public PBLeft PaperLeft
		{
			get
			{
				if(DPCount.HBoxN != 0) return new PBLeft(0,0);
				int hNumber;
				int vNumber;
				if(BoxShapeCount.BoxCount!=0)
				{
					// With equal counts the shifted odd rows reach furthest, so InnerOffset comes
					// off too; otherwise the even rows decide, e.g. 760-735+5 = 30.
					if(BoxShapeCount.HBoxN == BoxShapeCount.HBoxN2 ) 
						hNumber = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN2*Offset.HOffset+Distance.HNumber-InnerOffset;
					else
						hNumber = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN*Offset.HOffset+Distance.HNumber;

					// Takes off the last row's extra height: 600 usable, 6 rows at 91 and blank
					// 100 give 600-546-9 = 45.
					vNumber = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN*Offset.VOffset -(BoxShapeLAW.VNumber-Offset.VOffset);
				}
				else
				{
					hNumber=Paper.HNumber;
					vNumber=Paper.VNumber;
				}

				return new PBLeft(hNumber,vNumber);
			}

		}

		public PBOffset Offset//相对偏差
		{
			get
			{
				int hOffset = BoxLWH.BoxLength + Distance.HNumber;
				int vOffset; 
				// sin(pi/3) is about 0.866; height 100 gives 86 after truncation, before the gap
				// is added.
				double res = BoxShapeLAW.VNumber*Math.Sin(3.1415926*2/6);
				vOffset = (int)res + Distance.VNumber; 
				return new PBOffset(hOffset,vOffset); 
			}
		}

		public PBSize BoxShapeUniteLAW//盒型集合规格
		{
			get
			{
				if(DPCount.HBoxN != 0)//已知盒型数量
				{
					// The staggered odd rows add InnerOffset to the total width; the last row
					// reaches a whole blank below its pitch.
					int hNumber = Offset.HOffset * BoxShapeCount.HBoxN- Distance.HNumber + InnerOffset + YaoKou.HNumber;
					int vNumber = Offset.VOffset * BoxShapeCount.VBoxN+ (BoxShapeLAW.VNumber-Offset.VOffset) + YaoKou.VNumber; 
					return new PBSize(hNumber,vNumber);
				}
				else//由纸张换算而来
				{
					int hNumber = Paper.HNumber - YaoKou.HNumber - PaperLeft.HLeft;
					int vNumber = Paper.VNumber - YaoKou.VNumber - PaperLeft.VLeft;
					return new PBSize(hNumber,vNumber);
				}
			}

		}


		public void setPBPoints(Point ltPoint,string direction)
		{

		}
		public void paintShape(Point ltPoint,string direction)
		{
			// Direction is ignored; each blank is one ellipse.
			drawEllipse(ltPoint,new Size(BoxShapeLAW.HNumber,BoxShapeLAW.VNumber));
		}

		public PBResults paintMultiShape()
		{
			for(int vindex =0; vindex <BoxShapeCount.VBoxN;  vindex ++) 
			{
				int xy = 0;
				// Odd rows use HBoxN2 and start InnerOffset further right.
				if(vindex%2==0) xy = BoxShapeCount.HBoxN;
				else xy =BoxShapeCount.HBoxN2;
				for(int hindex =0; hindex <xy;  hindex ++) 
				{

					int py = vindex*Offset.VOffset+ YaoKou.VNumber;
					int px = hindex*Offset.HOffset+ YaoKou.HNumber;
					Point pt =new Point();
					pt = new Point(px,py);

					if(vindex%2 !=0)						
					{
						pt = new Point(px+InnerOffset,py);
						paintShape(pt,"up");
					}
					else 
					{
						paintShape(pt,"up");
					}
				}
			}
			return results();
		}

	

		#region 结果集
		public PBResults results()
		{
			PBResults pResults = new PBResults();

			pResults.BoxSort = BoxSort.Ellipse;
			pResults.BoxLWH = BoxLWH;
			pResults.BoxBII = BoxBII;
			pResults.Distance = Distance;
			pResults.PaperSize = Paper;
			if(DPCount.HBoxN != 0)	pResults.PaperSize = BoxShapeUniteLAW;

			pResults.BoxShapeLAW = BoxShapeLAW;
			pResults.Offset = Offset;
			pResults.PaperLeft = PaperLeft;
			pResults.BoxShapeCount = BoxShapeCount;
			pResults.UniteLAW = BoxShapeUniteLAW;

			// No shortfall warnings are computed here, only the orientation check and the fixed
			// messages.
			ArrayList al = new ArrayList();

			//横竖拼法是否一致
			int a= BoxShapeCount.BoxCount;
			// Paper is transposed to compare both orientations, then turned back.
			Paper = new PBSize(Paper.VNumber,Paper.HNumber); 
			int b = BoxShapeCount.BoxCount;
			Paper = new PBSize(Paper.VNumber,Paper.HNumber);
			if(a==b) if(DPCount.HBoxN ==0)al.Add("此结构横竖拼法一致");

			al.Add("此结构可采用穿插和矩形二种拼法.");
			al.Add("请注意是否留有咬口的位置!");
			pResults.PBMessages = al;

			return pResults;
		}
		#endregion 结果集
	}
}
