/*
 * Lays out the flat Ding-zi blank as a plain grid. Every blank is drawn "up" and spaced a full
 * blank plus the gap apart, so nothing overlaps. BoxShapeCount, PaperLeft and BoxShapeUniteLAW
 * derive from Paper, YaoKou and Offset unless DPCount presets the counts. paintMultiShape draws
 * each blank before returning results with any shortfall warnings.
 */
using System.Drawing;

namespace PB
{
	/// <summary>
	/// 丁字盒展开
	/// </summary>
	public class BoxDingZiPlane:BoxShape,IBox
	{
		public BoxDingZiPlane()
		{
		}

		//盒型规格（纸上占位）
		public PBSize BoxShapeLAW
		{
			get
			{
				// Same blank as the lidded layout: 190 by 180 for length 100, height 30, tongue
				// 15, binding 20 and width 50.
				int hNumber = (BoxLWH.BoxHeight+BoxBII.BoxInsertTongue)*2+BoxLWH.BoxLength;//不包括间距
				int vNumber =BoxBII.BoxBinding+ (BoxLWH.BoxWidth+BoxLWH.BoxHeight)*2;//不包括间距

				return new PBSize(hNumber,vNumber);
			}
		}
		//数量
		public PBCount BoxShapeCount
		{
			// Counts whole pitches after YaoKou, plus one if the remainder holds a blank without
			// its trailing gap. Example: 775 at pitch 195 leaves 190 after 3 pitches, so there are
			// 4.
			get
			{
				//当传入盒数量是交叠时（暂不考虑交穿），则按交叠算
				if(DPCount.HBoxN != 0) return DPCount; 
				//横向数量
				int hNumber =(Paper.HNumber-YaoKou.HNumber)/Offset.HOffset;
				//判断最后一个盒子是否有足够空间
				if(Paper.HNumber-YaoKou.HNumber-hNumber*Offset.HOffset >= BoxShapeLAW.HNumber ) hNumber ++;
				//纵向数量
				int vNumber=(Paper.VNumber-YaoKou.VNumber)/Offset.VOffset;//从外高开始的行
				//判断最后一行是否留有足够空间
				if( Paper.VNumber-YaoKou.VNumber-vNumber*Offset.VOffset >=BoxShapeLAW.VNumber)vNumber ++;
				return new PBCount(hNumber,vNumber);
			}

		}
		//纸的残留
		public PBLeft PaperLeft
		{
			get
			{
				// Preset counts leave nothing over; results then reports BoxShapeUniteLAW as the
				// paper size.
				if(DPCount.HBoxN != 0) return new PBLeft(0,0);
				int hNumber;
				int vNumber;
				if(BoxShapeCount.BoxCount!=0)
				{
					// The trailing gap is added back: 800-780+5 = 25 for 4 columns at pitch 195.
					hNumber = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN*Offset.HOffset +Distance.HNumber;
					// Rows work the same way with the vertical pitch.
					vNumber = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN*Offset.VOffset + Distance.VNumber ;
				}
				else
				{
					// With no blank fitting, the full paper size is reported.
					hNumber=Paper.HNumber;
					vNumber=Paper.VNumber;
				}

				return new PBLeft(hNumber,vNumber);
			}

		}
		//相对偏差
		public PBOffset Offset
		{
			get
			{
				// Full blank plus gap, e.g. 190 + 5 = 195.
				int hOffset = BoxShapeLAW.HNumber+ Distance.HNumber;
				int vOffset = BoxShapeLAW.VNumber+ Distance.VNumber; 
				return new PBOffset(hOffset,vOffset); 
			}
		}
		//盒型集合规格
		public PBSize BoxShapeUniteLAW
		{
			get
			{
				if(DPCount.HBoxN != 0)//已知盒型数量
				{
					// Pitches less the last gap, plus YaoKou.
					int hNumber = Offset.HOffset * BoxShapeCount.HBoxN - Distance.HNumber + YaoKou.HNumber;
					int vNumber = Offset.VOffset * BoxShapeCount.VBoxN - Distance.VNumber + YaoKou.VNumber; 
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


		/// <summary>
		/// Always uses the "up" order whatever direction is passed: binding, width, height, width,
		/// height.
		/// </summary>
		public void setPBPoints(Point ltPoint,string direction)
		{
			pbX[0]=ltPoint.X;
			pbX[1]=pbX[0]+BoxBII.BoxInsertTongue;
			pbX[2]=pbX[1]+BoxLWH.BoxHeight;
			pbX[3]=pbX[2]+BoxLWH.BoxLength;
			pbX[4]=pbX[3]+BoxLWH.BoxHeight;
			pbX[5]=pbX[4]+BoxBII.BoxInsertTongue;			
			pbY[0]=ltPoint.Y;
			pbY[1]=pbY[0]+BoxBII.BoxBinding;
			pbY[2]=pbY[1]+BoxLWH.BoxWidth;
			pbY[3]=pbY[2]+BoxLWH.BoxHeight;
			pbY[4]=pbY[3]+BoxLWH.BoxWidth;
			pbY[5]=pbY[4]+BoxLWH.BoxHeight;
		}
		public void paintShape(Point ltPoint,string direction)
		{
			// Places the flaps as the lidded class does in its "up" case.
			setPBPoints(ltPoint,"up");

			Size sizeBIT = new Size(BoxLWH.BoxWidth,BoxBII.BoxInsertTongue);
			Size sizeBIN = new Size(BoxLWH.BoxHeight,BoxBII.BoxInnerTongue);

			drawBinding(PBPoint(2,0),new Size(BoxLWH.BoxLength,BoxBII.BoxBinding),0);//0	

			drawRectangle( PBPoint(2,1), new Size( BoxLWH.BoxLength,BoxLWH.BoxWidth));//3
			drawInnerTongue( PBPoint(2,3),sizeBIN,4);//1
			drawRectangle( PBPoint(2,2), new Size( BoxLWH.BoxLength,BoxLWH.BoxHeight));//5
			drawInnerTongue( PBPoint(3,3),sizeBIN,5);//2
			drawInsertTongue( PBPoint(0,3),sizeBIT,2);//5
			drawRectangle( PBPoint(1,3), new Size( BoxLWH.BoxHeight,BoxLWH.BoxWidth));
			drawRectangle( PBPoint(2,3), new Size( BoxLWH.BoxLength,BoxLWH.BoxWidth));
			drawRectangle( PBPoint(3,3), new Size( BoxLWH.BoxHeight,BoxLWH.BoxWidth));					
			drawInsertTongue( PBPoint(4,3),sizeBIT,3);//7
			drawInnerTongue( PBPoint(2,4),sizeBIN,6);//3
			drawRectangle( PBPoint(2,4), new Size( BoxLWH.BoxLength,BoxLWH.BoxHeight));
			drawInnerTongue( PBPoint(3,4),sizeBIN,7);//4

		}

		public PBResults paintMultiShape()
		{
			for(int hindex =0; hindex <BoxShapeCount.HBoxN; hindex ++) 
			{			
				for(int vindex =0; vindex <BoxShapeCount.VBoxN;  vindex ++) 
				{
					// Each corner is the column and row index times the full pitch past YaoKou,
					// with no stagger.
					int py = vindex*(BoxShapeLAW.VNumber+ Distance.VNumber)+ YaoKou.VNumber;
					int px = hindex*(BoxShapeLAW.HNumber+ Distance.HNumber)+ YaoKou.HNumber;
					Point pt = new Point(px,py);
					paintShape(pt,"up");
				}
			}
			return results();
		}

	

		#region 结果集
		public PBResults results()
		{
			PBResults pResults = new PBResults();

			pResults.BoxSort = BoxSort.DingZiPlane;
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

			System.Collections.ArrayList al = new System.Collections.ArrayList();
			int sp =0;
			if(BoxShapeCount.BoxCount!=0)
			{
				//横向			
				if (PaperLeft.HLeft + 5 >= Offset.HOffset)
				{
					sp = Offset.HOffset - PaperLeft.HLeft;
					al.Add("横向 差 "+sp+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
				//纵向			
				if(PaperLeft.VLeft + 5 >= Offset.VOffset)
				{					
					sp = Offset.VOffset - PaperLeft.VLeft;
					al.Add("竖向 差 "+sp+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
			}
			//横竖拼法是否一致
			int a= BoxShapeCount.BoxCount;
			// Paper is transposed to compare both orientations, then turned back.
			Paper = new PBSize(Paper.VNumber,Paper.HNumber); 
			// YaoKou follows the longer side, so the transposed count uses the other margin too.
			// Paper is restored before any getter reads it again.
			int b = BoxShapeCount.BoxCount;
			Paper = new PBSize(Paper.VNumber,Paper.HNumber);
			// Only paper-derived counts get this message.
			if(a==b) if(DPCount.HBoxN ==0)al.Add("此结构横竖拼法一致");

			al.Add("此结构可采用穿插和矩形二种拼法");
			pResults.PBMessages = al;

			return pResults;
		}
		#endregion 结果集
	}
}
