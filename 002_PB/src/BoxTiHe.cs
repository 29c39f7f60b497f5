/*
 * Lays out a flat pattern of four side panels with a binding strip, flaps above and a bottom band
 * below, then counts, draws and reports it. BoxShapeLAW sizes one pattern, and Offset adds spacing
 * to give the pitch in both directions. BoxShapeCount and PaperLeft fit copies onto Paper after
 * the YaoKou margin, unless a nonzero DPCount.HBoxN fixes the count. paintMultiShape draws each
 * copy through paintShape, which sets the pbX/pbY grid first. It then returns results, which also
 * compares the count on the turned sheet.
 */
namespace PB
{
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// Summary description for BoxTiHe.
	/// </summary>
	public class BoxTiHe:BoxShape,IBox
	{
		public BoxTiHe()
		{
		}

		#region IBox 成员
		public PBSize BoxShapeLAW
		{
			get
			{
				int x=this.BoxBII.BoxBinding+(this.BoxLWH.BoxWidth+this.BoxLWH.BoxLength)*2;
				// Only half the width goes above the panels, and W/2 truncates, so W=105 adds 52.
				// For example, a tongue of 30, W=100, H=150 and a bottom of 40 give
				// 30+50+150+40=270.
				int y=this.BoxBII.BoxInsertTongue+this.BoxLWH.BoxWidth/2+this.BoxLWH.BoxHeight+BoxBII.BoxBottomHeight;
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
				// One extra column fits when the remainder after the pitches holds a pattern
				// without trailing spacing.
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
					// The spacing is added back because the last copy needs no trailing gap; with
					// no copies, the whole sheet counts as leftover.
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

		public void setPBPoints(Point ltPoint,string direction)
		{
			pbX[0]=ltPoint.X;
			// Columns run width, length, width, length, then the binding strip at the right; rows
			// run tongue, half width, height, bottom band.
			pbX[1]=pbX[0]+this.BoxLWH.BoxWidth;			//第一个侧面
			pbX[2]=pbX[1]+this.BoxLWH.BoxLength;		//正面一
			pbX[3]=pbX[2]+this.BoxLWH.BoxWidth;			//侧面
			pbX[4]=pbX[3]+this.BoxLWH.BoxLength;		//正面二
			pbX[5]=pbX[4]+this.BoxBII.BoxBinding;		

			pbY[0]=ltPoint.Y;
			pbY[1]=pbY[0]+this.BoxBII.BoxInsertTongue;	//插舌
			pbY[2]=pbY[1]+this.BoxLWH.BoxWidth/2;		//侧面中间
			pbY[3]=pbY[2]+this.BoxLWH.BoxHeight;		//底部
			pbY[4]=pbY[3]+this.BoxBII.BoxBottomHeight;
		}

		public void paintShape(Point ltPoint,string direction)
		{
			setPBPoints(ltPoint,"up");
			// The flaps and the half-width rectangles share the top corner of row 1 over the two
			// length panels.
			drawTiShou(PBPoint(1,1),new Size(BoxLWH.BoxLength,BoxBII.BoxInsertTongue),0);
			drawTiShou(PBPoint(3,1),new Size(BoxLWH.BoxLength,BoxBII.BoxInsertTongue),0);
			drawRectangle(PBPoint(1,1),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth/2));
			drawRectangle(PBPoint(3,1),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth/2));

			// The drawGuaBi height is three fifths of the tongue, in integer arithmetic; a tongue
			// of 30 gives 18.
			drawGuaBi(PBPoint(0,2),new Size(BoxLWH.BoxWidth,BoxBII.BoxInsertTongue*3/5),0);
			drawGuaBi(PBPoint(2,2),new Size(BoxLWH.BoxWidth,BoxBII.BoxInsertTongue*3/5),0);
			drawRectangle(PBPoint(0,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(1,2),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(2,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(3,2),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawBinding(PBPoint(4,2),new Size(BoxBII.BoxBinding,BoxLWH.BoxHeight),3);
			
			// The bottom band runs under the four panels at BoxBottomHeight; the binding column
			// gets none.
			drawRectangleNoneColor(PBPoint(0,3),new Size(this.BoxLWH.BoxWidth,this.BoxBII.BoxBottomHeight));
			drawRectangleNoneColor(PBPoint(1,3),new Size(this.BoxLWH.BoxLength,this.BoxBII.BoxBottomHeight));
			drawRectangleNoneColor(PBPoint(2,3),new Size(this.BoxLWH.BoxWidth,this.BoxBII.BoxBottomHeight));
			drawRectangleNoneColor(PBPoint(3,3),new Size(this.BoxLWH.BoxLength,this.BoxBII.BoxBottomHeight));
		}


		public PBResults paintMultiShape()
		{
			int i,j,x,y;
			Point ltPoint;
			for(i=0;i<BoxShapeCount.HBoxN;i++)
			{
				for(j=0;j<BoxShapeCount.VBoxN;j++)
				{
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
			pbr.BoxSort=BoxSort.TiHe;
			pbr.BoxLWH=this.BoxLWH;
			pbr.BoxBII=this.BoxBII;
			pbr.Distance=this.Distance;				
			pbr.PaperSize=this.Paper;						
			if(DPCount.HBoxN!=0) pbr.PaperSize=BoxShapeUniteLAW;
			pbr.BoxShapeLAW=BoxShapeLAW;				
			pbr.Offset=Offset;					
			pbr.PaperLeft=PaperLeft;
			pbr.BoxShapeCount=BoxShapeCount;
			pbr.UniteLAW=BoxShapeUniteLAW;
			ArrayList list=new ArrayList();
			int poor=0;
			if(BoxShapeCount.BoxCount!=0)
			{
				// Both directions are checked. For example, a pitch of 320 and a leftover of 318
				// report 2mm short.
				if(PaperLeft.HLeft+5>=Offset.HOffset)
				{
					poor=Offset.HOffset-PaperLeft.HLeft;
					list.Add("横向 差 "+poor+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
				if(PaperLeft.VLeft+5>=Offset.VOffset)				//竖向多余做联收料模
				{
					poor=Offset.VOffset-PaperLeft.VLeft;
					list.Add("竖向 差 "+poor+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
			}
			int shape=BoxShapeCount.BoxCount;
			// Paper is swapped to count the turned sheet, then swapped back before returning.
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			if(shape==BoxShapeCount.BoxCount)
				if(DPCount.HBoxN==0) list.Add("此结构横竖拼法一致");
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			// This note is added on every call and says the structure allows only rectangular
			// layout.
			list.Add("此结构只能采用矩形拼法.");
			pbr.PBMessages=list;
			return pbr;
		}
		#endregion
	}
}
