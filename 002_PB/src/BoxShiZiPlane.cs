/*
 * Lays out a flat cross-shaped box pattern on a paper sheet, counts how many copies fit, draws
 * them and reports the figures with advice messages. BoxShapeLAW sizes one pattern, and Offset
 * adds Distance to it to get the pitch. From these, BoxShapeCount, PaperLeft and BoxShapeUniteLAW
 * derive the grid, the leftover and the used area from the inherited Paper and YaoKou. A nonzero
 * DPCount.HBoxN replaces the fitting with that fixed count. paintMultiShape draws each copy
 * through paintShape and finishes with results.
 */
namespace PB
{
	using System.Collections;
	using System.Drawing;

	public class BoxShiZiPlane:BoxShape,IBox
	{
		public BoxShiZiPlane()
		{
		}

		#region IBox 成员
		/// <summary>
		/// Across, the pattern spans a length and a height twice; down, it spans a width, a height
		/// and an insert tongue twice. For example, L=200, W=100, H=50 and a tongue of 20 give 500
		/// by 340.
		/// </summary>
		public PBSize BoxShapeLAW
		{
			get
			{
				int x=(this.BoxLWH.BoxLength+this.BoxLWH.BoxHeight)*2;
				int y=(this.BoxLWH.BoxWidth+this.BoxLWH.BoxHeight+this.BoxBII.BoxInsertTongue)*2;
				return new PBSize(x,y);
			}
		}

		public PBCount BoxShapeCount
		{
			get
			{
				if(DPCount.HBoxN!=0) return  DPCount;
				int hs,vs;
				hs=(Paper.HNumber-YaoKou.HNumber)/Offset.HOffset;
				// The last copy needs no spacing after it, so one more is counted when the
				// remainder still holds a bare pattern. For example, usable 940, pattern 300 and
				// spacing 20 give a pitch of 320, 940/320=2 and a remainder of 300, so 3 copies.
				if(Paper.HNumber-YaoKou.HNumber-hs*Offset.HOffset>=BoxShapeLAW.HNumber)
				{
					hs++;
				}
				vs=(Paper.VNumber-YaoKou.VNumber)/Offset.VOffset;
				if(Paper.VNumber-YaoKou.VNumber-vs*Offset.VOffset>=BoxShapeLAW.VNumber)
				{
					vs++;
				}
				return new PBCount(hs,vs);
			}
		}

		public PBLeft PaperLeft
		{
			get
			{
				if(DPCount.HBoxN!=0) return new PBLeft(0,0); 
				int hl,vl;
				if(BoxShapeCount.BoxCount!=0)
				{
					// The spacing is added back because the last copy has no gap after it; in the
					// example above, 940-3*320+20 leaves 0.
					hl=Paper.HNumber-YaoKou.HNumber-BoxShapeCount.HBoxN*Offset.HOffset+Distance.HNumber;
					vl=Paper.VNumber-YaoKou.VNumber-BoxShapeCount.VBoxN*Offset.VOffset+Distance.VNumber;
				}
				else
				{
					hl=Paper.HNumber;
					vl=Paper.VNumber;
				}
				
				return new PBLeft(hl,vl);
			}
		
		}

		public PBOffset Offset
		{
			get
			{
				int hd=BoxShapeLAW.HNumber+Distance.HNumber;
				int vd=BoxShapeLAW.VNumber+Distance.VNumber;
				return new PBOffset(hd,vd);
			}
		
		}

		public PBSize BoxShapeUniteLAW
		{
			get
			{
				// A fixed count sizes the sheet to fit it: copies times the pitch, less one
				// unneeded gap, plus the YaoKou margin.
				if(DPCount.HBoxN!=0)
				{
					int x=Offset.HOffset*BoxShapeCount.HBoxN-Distance.HNumber+YaoKou.HNumber;
					int y=Offset.VOffset*BoxShapeCount.VBoxN-Distance.VNumber+YaoKou.VNumber;
					return new PBSize(x,y);
				}
				int uw=Paper.HNumber-YaoKou.HNumber-PaperLeft.HLeft;
				int uh=Paper.VNumber	-YaoKou.VNumber-PaperLeft.VLeft;
				return new PBSize(uw,uh);
			}
		}

		/// <summary>
		/// Sets the grid lines from ltPoint: six in pbX and eight in pbY. Halved lengths and widths
		/// use integer division, so odd sizes lose one unit.
		/// </summary>
		public void setPBPoints(Point ltPoint,string direction)
		{
			pbX[0]=ltPoint.X;
			pbX[1]=pbX[0]+this.BoxLWH.BoxLength/2;		//第一个槽盖平面位置
			pbX[2]=pbX[1]+this.BoxLWH.BoxHeight;		//侧面位置
			pbX[3]=pbX[2]+this.BoxLWH.BoxLength;		//第二个槽盖平面位置
			pbX[4]=pbX[3]+this.BoxLWH.BoxHeight;		//侧面位置
			pbX[5]=pbX[4]+this.BoxLWH.BoxLength/2;

			pbY[0]=ltPoint.Y;
			pbY[1]=pbY[0]+this.BoxBII.BoxInsertTongue;	//第一个插扣
			pbY[2]=pbY[1]+this.BoxLWH.BoxWidth/2;		//第一个侧面
			pbY[3]=pbY[2]+this.BoxLWH.BoxHeight;			//盒底
			pbY[4]=pbY[3]+this.BoxLWH.BoxWidth;			//盒盖
			pbY[5]=pbY[4]+this.BoxLWH.BoxHeight;			//侧面
			pbY[6]=pbY[5]+this.BoxLWH.BoxWidth/2;		//第二个侧面
			pbY[7]=pbY[6]+this.BoxBII.BoxInsertTongue;	//第二个插扣
		}

		public void paintShape(Point ltPoint,string direction)
		{
			setPBPoints(ltPoint,"up");

			// The tongue is half a length wide and starts a quarter length in, so it sits centred
			// over the middle column.
			Point	point=new Point(PBPoint(2,0).X+this.BoxLWH.BoxLength/4,PBPoint(2,0).Y);	//起始位置为中间
			Size	SZ=  new Size(this.BoxLWH.BoxLength/2,BoxBII.BoxInsertTongue);	// 双插扣尺寸
			drawInsertTongue(point,SZ,0);	//矩形插扣样式
			SZ.Width=this.BoxLWH.BoxLength;  SZ.Height=this.BoxLWH.BoxWidth/2;	//矩形槽底大小
			drawChaDi(PBPoint(2,2),SZ,0);
			drawRectangleNoneColor(PBPoint(1,2),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(2,2),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawRectangleNoneColor(PBPoint(3,2),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxHeight));

			drawRectangleNoneColor(PBPoint(0,3),new Size(this.BoxLWH.BoxLength/2,this.BoxLWH.BoxWidth));
			drawRectangle(PBPoint(1,3),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxWidth));
			drawRectangle(PBPoint(2,3),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth));
			drawRectangle(PBPoint(3,3),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxWidth));
			drawRectangleNoneColor(PBPoint(4,3),new Size(this.BoxLWH.BoxLength/2,this.BoxLWH.BoxWidth));

			drawRectangleNoneColor(PBPoint(1,4),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(2,4),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawRectangleNoneColor(PBPoint(3,4),new Size(this.BoxLWH.BoxHeight,this.BoxLWH.BoxHeight));
			SZ.Width=this.BoxLWH.BoxLength;  SZ.Height=this.BoxLWH.BoxWidth/2;	//矩形槽底大小
			drawChaDi(PBPoint(2,5),SZ,1);
			point=new Point(PBPoint(2,6).X+this.BoxLWH.BoxLength/4,PBPoint(2,6).Y);
			SZ.Width=this.BoxLWH.BoxLength/2;  SZ.Height=BoxBII.BoxInsertTongue;  //矩形插扣大小
			drawInsertTongue(point,SZ,1);
		}

		public PBResults paintMultiShape()
		{
			int i,j,x,y;
			Point ltPoint;
			for(i=0;i<BoxShapeCount.HBoxN;i++)
			{
				for(j=0;j<BoxShapeCount.VBoxN;j++)
				{
					// This equals i times Offset.HOffset, so copies are one pitch apart after the
					// YaoKou margin.
					x=i*(BoxShapeLAW.HNumber+Distance.HNumber)+YaoKou.HNumber;
					y=j*(BoxShapeLAW.VNumber+Distance.VNumber)+YaoKou.VNumber;
					ltPoint=new Point(x,y);
					paintShape(ltPoint,"up");
				}
			}

			return results();
		}

		public PBResults results()
		{
			PBResults pbr=new PBResults();
			pbr.BoxSort=BoxSort.ShiZiPlane;
			pbr.BoxLWH=this.BoxLWH;
			pbr.BoxBII=this.BoxBII;
			pbr.Distance=this.Distance;				
			pbr.PaperSize=this.Paper;						
			// With a fixed count, the reported paper size is the derived sheet rather than the
			// input Paper.
			if(DPCount.HBoxN!=0) pbr.PaperSize=BoxShapeUniteLAW;
			pbr.BoxShapeLAW=BoxShapeLAW;				
			pbr.Offset=Offset;					
			pbr.PaperLeft=PaperLeft;
			pbr.BoxShapeCount=BoxShapeCount;
			pbr.UniteLAW=BoxShapeUniteLAW;			
			ArrayList list=new ArrayList();
			int poor=0;
			// Only the vertical leftover is checked. For example, a pitch of 320 and a leftover of
			// 316 pass the check (316+5>=320), so the message reports 4mm short and suggests
			// changing binding, tongue or spacing, or else another sheet cut.
			if(BoxShapeCount.BoxCount!=0) 
				if(PaperLeft.VLeft+5>=Offset.VOffset)				//竖向多余做联收料模
				{
					poor=Offset.VOffset-PaperLeft.VLeft;
					list.Add("竖向 差 "+poor+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}

			int shape=BoxShapeCount.BoxCount;
			// Paper is swapped before counting again so the count for the turned sheet can be
			// compared; it is swapped back afterwards.
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			// With a fixed count, the count does not depend on Paper, so the same-layout note is
			// skipped.
			if(shape==BoxShapeCount.BoxCount)
				if(DPCount.HBoxN==0) list.Add("此结构横竖拼法一致");
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			list.Add("此结构可采用穿插和矩形二种拼法");
			pbr.PBMessages=list;
			return pbr;
		}

		#endregion
	}
}
