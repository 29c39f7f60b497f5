/*
 * Lays out a flat box pattern with insert tongues at top and bottom and a binding strip, in rows
 * that overlap vertically, then reports counts, leftovers and advice. The vertical pitch in Offset
 * is shorter than the pattern by one width plus one tongue, so each row nests into the one above
 * it. BoxShapeCount, PaperLeft, BoxShapeUniteLAW and results all correct for that overlap. A
 * nonzero DPCount.HBoxN fixes the grid, and the sheet is then sized from it. paintMultiShape draws
 * each copy at the pitch and ends with results.
 */
namespace PB
{
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// Summary description for BoxShuangGai.
	/// </summary>
	public class BoxShuangGai:BoxShape,IBox
	{
		public BoxShuangGai()
		{
		}

		#region IBox 成员

		public PBSize BoxShapeLAW
		{
			get
			{
				// For example, L=200, W=100 and a binding of 15 give 615 across; a tongue of 20
				// and H=150 give 390 down.
				int x=this.BoxLWH.BoxLength*2+this.BoxLWH.BoxWidth*2+this.BoxBII.BoxBinding;
				int y=this.BoxBII.BoxInsertTongue*2+this.BoxLWH.BoxWidth*2+this.BoxLWH.BoxHeight;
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
				if(Paper.HNumber-YaoKou.HNumber-hs*Offset.HOffset>=BoxShapeLAW.HNumber)
				{
					hs++;
				}
				vs=(Paper.VNumber-YaoKou.VNumber)/Offset.VOffset;
				// n nested rows take n pitches plus the overlap, less one spacing. The remainder
				// plus the spacing must therefore reach width plus tongue, or the last row is
				// dropped. For example, a tongue of 20, W=100, H=150 and no spacing give a pitch
				// of 270; usable 900 gives 3 rows with 90 left, and since 90<120, 2 rows remain.
				if(Paper.VNumber-YaoKou.VNumber-vs*Offset.VOffset+Distance.VNumber<this.BoxLWH.BoxWidth+this.BoxBII.BoxInsertTongue)
				{
					if(vs>0)vs--;
					else if(Paper.VNumber-YaoKou.VNumber-vs*Offset.VOffset>=BoxShapeLAW.VNumber)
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
					hl=Paper.HNumber-YaoKou.HNumber-BoxShapeCount.HBoxN*Offset.HOffset+Distance.HNumber;
					// The overlap still occupied by the last row is taken off the leftover.
					vl=Paper.VNumber-YaoKou.VNumber-BoxShapeCount.VBoxN*Offset.VOffset+Distance.VNumber-(this.BoxBII.BoxInsertTongue+this.BoxLWH.BoxWidth);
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
                // The pitch leaves out width plus tongue, the part each row shares with the next.
                int vd=BoxShapeLAW.VNumber+Distance.VNumber-this.BoxLWH.BoxWidth-this.BoxBII.BoxInsertTongue;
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
					// The term in brackets is the overlap, added once for the last row.
					int y=Offset.VOffset*BoxShapeCount.VBoxN+(BoxShapeLAW.VNumber-Offset.VOffset)
											-Distance.VNumber+YaoKou.VNumber;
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
			// Columns run binding, length, width, length, width; rows run tongue, width, height,
			// width, tongue.
			pbX[1]=pbX[0]+this.BoxBII.BoxBinding;		//插舌，粘位
			pbX[2]=pbX[1]+this.BoxLWH.BoxLength;		//前面
			pbX[3]=pbX[2]+this.BoxLWH.BoxWidth;			//侧面
			pbX[4]=pbX[3]+this.BoxLWH.BoxLength;		//后面
			pbX[5]=pbX[4]+this.BoxLWH.BoxWidth;			//侧面
			
			pbY[0]=ltPoint.Y;
			pbY[1]=pbY[0]+this.BoxBII.BoxInsertTongue;	//插舌
			pbY[2]=pbY[1]+this.BoxLWH.BoxWidth;			//侧面
			pbY[3]=pbY[2]+this.BoxLWH.BoxHeight;		//侧面
			pbY[4]=pbY[3]+this.BoxLWH.BoxWidth;			//侧面
			pbY[5]=pbY[4]+this.BoxBII.BoxInsertTongue;	//插舌

		}

		public void paintShape(Point ltPoint,string direction)
		{
			setPBPoints(ltPoint,"up");

			Size buI=new Size(this.BoxLWH.BoxLength,BoxBII.BoxInsertTongue);  //一对插扣大小
			Size uiS=new Size(this.BoxLWH.BoxWidth,BoxBII.BoxInnerTongue);  //子口大小
			drawInsertTongue(PBPoint(1,0),buI,0);
			drawRectangle(PBPoint(1,1),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth));
			drawInnerTongue(PBPoint(2,2),uiS,1);
			drawInnerTongue(PBPoint(5,2),uiS,0);
			drawBinding(PBPoint(0,2),new Size(BoxBII.BoxBinding,this.BoxLWH.BoxHeight),2);
			drawRectangle(PBPoint(1,2),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(2,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(3,2),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxHeight));
			drawRectangle(PBPoint(4,2),new Size(this.BoxLWH.BoxWidth,this.BoxLWH.BoxHeight));
			drawInnerTongue(PBPoint(3,3),uiS,2);
			drawRectangle(PBPoint(3,3),new Size(this.BoxLWH.BoxLength,this.BoxLWH.BoxWidth));
			drawInnerTongue(PBPoint(4,3),uiS,3);
			drawInsertTongue(PBPoint(3,4),buI,1);
		}

		public PBResults paintMultiShape()
		{
			int i,j,x,y;
			Point ltPoint;
			for(i=0;i<BoxShapeCount.HBoxN;i++)
			{
				for(j=0;j<BoxShapeCount.VBoxN;j++)
				{
					// Rows step by the shortened Offset pitch, which makes them nest.
					x=i*Offset.HOffset+YaoKou.HNumber;
					y=j*Offset.VOffset+YaoKou.VNumber;
					ltPoint=new Point(x,y);
					paintShape(ltPoint,"up");
				}
			}

			return results();
		}

		public PBResults results()
		{
			PBResults pbr=new PBResults();
			pbr.BoxSort=BoxSort.ShuangGai;
			pbr.BoxLWH=this.BoxLWH;
			pbr.BoxBII=this.BoxBII;
			pbr.Distance=this.Distance;				
			pbr.PaperSize=this.Paper;	
			if(DPCount.HBoxN!=0)pbr.PaperSize=BoxShapeUniteLAW;
			pbr.BoxShapeLAW=BoxShapeLAW;				
			pbr.Offset=Offset;					
			pbr.PaperLeft=PaperLeft;
			pbr.BoxShapeCount=BoxShapeCount;
			pbr.UniteLAW=BoxShapeUniteLAW;
			ArrayList list=new ArrayList();
			int poor=0;
			if(BoxShapeCount.BoxCount!=0)
			{
				// A leftover within 5 of a full pitch yields a shortfall message.
				if(PaperLeft.HLeft+5>=Offset.HOffset)
				{
					poor=Offset.HOffset-PaperLeft.HLeft;
					list.Add("横向 差 "+poor+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
				// Vertically, the overlap is added back to the leftover and the sum is compared
				// with the whole pattern height; the message gives the missing millimetres.
				if(PaperLeft.VLeft+(BoxShapeLAW.VNumber-Offset.VOffset)+5>=BoxShapeLAW.VNumber)
				{
					poor=BoxShapeLAW.VNumber-(PaperLeft.VLeft+(BoxShapeLAW.VNumber-Offset.VOffset));
					list.Add("竖向 差 "+poor+"mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
				}
			}
			int shape=BoxShapeCount.BoxCount;
			// Paper is turned to count the rotated sheet and turned back afterwards, because the
			// count properties read Paper on every access.
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			if(shape==BoxShapeCount.BoxCount)
				if(DPCount.HBoxN==0) list.Add("此结构横竖拼法一致");
			Paper=new PBSize(Paper.VNumber,Paper.HNumber);
			pbr.PBMessages=list;
			return pbr;	
		}
		#endregion
	}
}
