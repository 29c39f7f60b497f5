/*
 * Lays out lidded Ding-zi blanks in alternating columns. Even columns are drawn "up" with the
 * binding on top and pushed down by InnerOffset. Odd columns are drawn "down" with the binding at
 * the bottom, and neighbouring columns overlap. Offset and BoxShapeLAW feed BoxShapeCount, which
 * PaperLeft and BoxShapeUniteLAW build on unless DPCount presets the counts. paintMultiShape adds
 * every blank to the inherited path, then results gathers the figures and warnings.
 */
using System.Collections;
using System.Drawing;

namespace PB
{
	/// <summary>
	/// 丁字盒开盖
	/// </summary>
	public class BoxDingZi:BoxShape,IBox
	{
		public BoxDingZi()
		{
		}

	
		//纵向内盖相对尺寸
		private int InnerOffset
		{
			// Box height less binding depth, e.g. 30 - 20 = 10.
			get {return BoxLWH.BoxHeight- BoxBII.BoxBinding;}
		}

		//盒型规格（纸上占位）
		public PBSize BoxShapeLAW
		{
			get
			{
				// Example: length 100, height 30 and tongue 15 give (30+15)*2+100 = 190.
				int hNumber = (BoxLWH.BoxHeight+BoxBII.BoxInsertTongue)*2+BoxLWH.BoxLength;//不包括间距
				// Binding, then width and height twice: 20+(50+30)*2 = 180 for binding 20 and
				// width 50.
				int vNumber =BoxBII.BoxBinding+ (BoxLWH.BoxWidth+BoxLWH.BoxHeight)*2;//不包括间距

				return new PBSize(hNumber,vNumber);
			}
		}
		//数量
		public PBCount BoxShapeCount
		{
			// The column count drops by one when the remainder plus one gap cannot hold the last
			// blank's overhang past its pitch. Example: 780 usable, pitch 150, overhang 40 and gap
			// 5; 5 pitches leave 30, and 35 < 40, so there are 4 columns.
			get
			{
				//当传入盒数量是交叠时（暂不考虑交穿），则按交叠算
				if(DPCount.HBoxN != 0) 
				{
					// Preset counts copy the row count so odd columns draw as many rows as even
					// ones.
					PBCount pbc = DPCount;
					pbc.VBoxN2 = pbc.VBoxN;
					return pbc;
				}
				//横向数量
				int hNumber =(Paper.HNumber-YaoKou.HNumber)/Offset.HOffset;
				//判断最后一个盒子是否有足够空间
				if(Paper.HNumber-YaoKou.HNumber-hNumber*Offset.HOffset + Distance.HNumber < BoxShapeLAW.HNumber - Offset.HOffset)
					if(hNumber >0 ) hNumber --;
					else 
					if(Paper.HNumber-YaoKou.HNumber-hNumber*Offset.HOffset >= BoxShapeLAW.HNumber ) hNumber ++;
				//纵向数量
				int vNumber1=(Paper.VNumber-YaoKou.VNumber-InnerOffset)/Offset.VOffset;//从内高开始的行
				// The shifted rows are counted from InnerOffset less height. Each count gains one
				// when the remainder holds a whole blank, e.g. 550 at pitch 185 leaves 180 for a
				// 180-high blank, so 3.
				int vNumber2=(Paper.VNumber-YaoKou.VNumber)/Offset.VOffset;//从外高开始的行

				//判断最后一行是否留有足够空间
				if( Paper.VNumber-YaoKou.VNumber-InnerOffset-vNumber1*Offset.VOffset >=BoxShapeLAW.VNumber)vNumber1 ++;
				if( Paper.VNumber-YaoKou.VNumber-vNumber2*Offset.VOffset >=BoxShapeLAW.VNumber)vNumber2 ++;

				return new PBCount(hNumber,0,vNumber1,vNumber2);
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
					// Adds back the trailing gap and takes off the overhang: 800-750-40+5 = 15.
					hNumber = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN*Offset.HOffset -(BoxShapeLAW.HNumber - Offset.HOffset)+Distance.HNumber;
					// With equal row counts the shifted columns reach lowest, so InnerOffset comes
					// off too: 600-555+5-10 = 40.
					if(BoxShapeCount.VBoxN == BoxShapeCount.VBoxN2) vNumber = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN*Offset.VOffset + Distance.VNumber - InnerOffset;
					else
						vNumber = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN2*Offset.VOffset + Distance.VNumber;
				}
				else
				{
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
				// The pitch skips one side panel and tongue, so columns overlap by 190-150 = 40 in
				// the example. The up/down alternation and InnerOffset keep neighbouring side
				// flaps at different heights.
				int hOffset = BoxBII.BoxInsertTongue+ BoxLWH.BoxHeight+ BoxLWH.BoxLength+Distance.HNumber;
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
					// With preset counts the size is the pitches plus the overhang, less one gap,
					// plus InnerOffset for the shifted columns, plus YaoKou.
					int hNumber = Offset.HOffset * BoxShapeCount.HBoxN+(BoxShapeLAW.HNumber - Offset.HOffset) - Distance.HNumber + YaoKou.HNumber;
					int vNumber = Offset.VOffset * BoxShapeCount.VBoxN+ InnerOffset- Distance.VNumber + YaoKou.VNumber; 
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
		/// Fills the grid that PBPoint reads. y runs binding, width, height, width, height for "up"
		/// and in reverse for "down"; any other direction leaves the grid unchanged.
		/// </summary>
		public void setPBPoints(Point ltPoint,string direction)
		{
			switch(direction)
			{
				case "up":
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
					break;
				case "down":
					pbX[0]=ltPoint.X;
					pbX[1]=pbX[0]+BoxBII.BoxInsertTongue;
					pbX[2]=pbX[1]+BoxLWH.BoxHeight;
					pbX[3]=pbX[2]+BoxLWH.BoxLength;
					pbX[4]=pbX[3]+BoxLWH.BoxHeight;
					pbX[5]=pbX[4]+BoxBII.BoxInsertTongue;			
					pbY[0]=ltPoint.Y;
					pbY[1]=pbY[0]+BoxLWH.BoxHeight;
					pbY[2]=pbY[1]+BoxLWH.BoxWidth;
					pbY[3]=pbY[2]+BoxLWH.BoxHeight;
					pbY[4]=pbY[3]+BoxLWH.BoxWidth;
					pbY[5]=pbY[4]+BoxBII.BoxBinding;

					break;
			}
		}
		/// <summary>
		/// The flap direction codes follow the grid order, so changing setPBPoints means changing
		/// these points too. An unknown direction draws nothing.
		/// </summary>
		public void paintShape(Point ltPoint,string direction)
		{
			switch(direction)
			{
				case "up":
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


					break;
				case "down":
					setPBPoints(ltPoint,"down");

					sizeBIT = new Size(BoxLWH.BoxWidth,BoxBII.BoxInsertTongue);
					sizeBIN = new Size(BoxLWH.BoxHeight,BoxBII.BoxInnerTongue);

					drawInnerTongue( PBPoint(2,1),sizeBIN,4);//0					
					drawRectangle( PBPoint(2,0), new Size( BoxLWH.BoxLength,BoxLWH.BoxHeight));//0
					drawInnerTongue( PBPoint(3,1),sizeBIN,5);//1
					drawInsertTongue( PBPoint(0,1),sizeBIT,2);//3
					drawRectangle( PBPoint(1,1), new Size( BoxLWH.BoxHeight,BoxLWH.BoxWidth));
					drawRectangle( PBPoint(2,1), new Size( BoxLWH.BoxLength,BoxLWH.BoxWidth));
					drawRectangle( PBPoint(3,1), new Size( BoxLWH.BoxHeight,BoxLWH.BoxWidth));					
					drawInsertTongue( PBPoint(4,1),sizeBIT,3);//5
					drawInnerTongue( PBPoint(2,2),sizeBIN,6);//2
					drawRectangle( PBPoint(2,2), new Size( BoxLWH.BoxLength,BoxLWH.BoxHeight));
					drawInnerTongue( PBPoint(3,2),sizeBIN,7);//3
					drawRectangle( PBPoint(2,3), new Size( BoxLWH.BoxLength,BoxLWH.BoxWidth));
					drawBinding(PBPoint(2,4),new Size(BoxLWH.BoxLength,BoxBII.BoxBinding),1);//4

					break;

			}
		}

		public PBResults paintMultiShape()
		{
			int hindex =0;
			// Even columns get VBoxN rows, shifted by InnerOffset and drawn up. Odd columns get
			// VBoxN2 rows from YaoKou, drawn down.
			while(hindex < BoxShapeCount.HBoxN)
			{
				int xy = 0;
				if(hindex%2==0) xy = BoxShapeCount.VBoxN;
				else xy =BoxShapeCount.VBoxN2;

				for(int vindex =0; vindex <xy;  vindex ++) 
				{
					int py = vindex*Offset.VOffset+ YaoKou.VNumber;
					int px = hindex*Offset.HOffset+ YaoKou.HNumber;
					Point pt =new Point();
					pt = new Point(px,py);
					if(hindex%2 ==0)
					{
						pt = new Point(px,py+InnerOffset);
						paintShape(pt,"up");
					}
					else paintShape(pt,"down");
				}				
				hindex ++;
			}
			return results();
		}

	

		#region 结果集
		public PBResults results()
		{
			PBResults pResults = new PBResults();

			pResults.BoxSort = BoxSort.DingZi;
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

			ArrayList al = new ArrayList();
			int sp =0;
			if(BoxShapeCount.BoxCount!=0)
			{
				//横向			
				if (PaperLeft.HLeft + (BoxShapeLAW.HNumber - Offset.HOffset)+5 >= BoxShapeLAW.HNumber)
				{
					// Warns when one more column misses by 5 or less; e.g. leftover 145 and
					// overhang 40 give sp = 190 - 185 = 5.
					sp = BoxShapeLAW.HNumber - (PaperLeft.HLeft + (BoxShapeLAW.HNumber - Offset.HOffset));
					al.Add("横向 差 "+sp+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
				//纵向
				if(BoxShapeCount.VBoxN == BoxShapeCount.VBoxN2)								
				{			
					if(PaperLeft.VLeft + 5 >= Offset.VOffset)														
					{					
						sp = Offset.VOffset - PaperLeft.VLeft;
						al.Add("竖向 差 "+sp+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
					}
				}
				if(BoxShapeCount.VBoxN != BoxShapeCount.VBoxN2)								
				{			
					// Unequal counts reduce this to VLeft + 5 >= InnerOffset, with sp =
					// InnerOffset - VLeft.
					if(PaperLeft.VLeft + Offset.VOffset - InnerOffset + 5 >= Offset.VOffset)
					{					
						sp = Offset.VOffset-(PaperLeft.VLeft+ Offset.VOffset - InnerOffset);
						al.Add("竖向 差 "+sp+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
					}
				}

			}
			//横竖拼法是否一致
			int a= BoxShapeCount.BoxCount;
			// Paper is transposed to compare counts in both orientations, then turned back.
			Paper = new PBSize(Paper.VNumber,Paper.HNumber); 
			// YaoKou follows the longer side, so the swap can flip it too. The second swap must
			// run because every getter reads Paper.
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
