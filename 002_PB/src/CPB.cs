/*
 * Front end that builds a fresh IBox for a BoxSort, loads sizes into it, optionally draws on the
 * shared Canvas, and returns its PBResults. Storage calls go through a new PBData each time.
 * Canvas must be assigned before drawing. IsYaoKou and IsXiuBian are passed on only by the two
 * multi-blank methods.
 */
namespace PB
{
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class CPB : System.ComponentModel.Component
	{
		public PBCount dpCount;
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region 画布
		private Graphics			_canvas;
		private bool isyaokou;
		private bool isxiubian;		

		public Graphics Canvas
		{
			get { return this._canvas; }
			set { this._canvas = value; }
		}
		public bool IsYaoKou
		{
			get { return this.isyaokou; }
			set { this.isyaokou = value; }
		}
		public bool IsXiuBian
		{
			get { return this.isxiubian; }
			set { this.isxiubian = value; }
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// Lays out one blank with its corner at (10,10). The canvas is attached before paintShape,
		/// and drawOnPaper runs after it. Only the blank's flat size is returned.
		/// </summary>
		public PBSize paintSingle(BoxSort boxsort,BoxLWH boxsize,BoxBII boxbii,bool isDrawOnCanvas)
		{
			IBox ibox = GetIBox(boxsort);
			Point pointo = new Point(10,10);
			ibox.setValues(boxsize,boxbii);
			if (isDrawOnCanvas)
			{
				ibox.Canvas		= this._canvas;
				ibox.paintShape(pointo,"up");
				ibox.drawOnPaper();
			}

			return ibox.results().BoxShapeLAW;
		}

		/// <summary>
		/// The flags are copied only when true. When drawing, the results come from
		/// paintMultiShape; otherwise results() computes the layout without any drawing.
		/// </summary>
		public PBResults paintMulti(BoxSort boxsort,BoxLWH boxsize,BoxBII boxbii,PBSize papersize,PBSize distance,bool isDrawOnCanvas)
		{
			IBox ibox = GetIBox(boxsort);
			ibox.setValues(boxsize,boxbii,papersize,distance);
			if (this.isyaokou) ibox.IsYaoKou = true;
			if (this.isxiubian) ibox.IsXiuBian = true;
			
			if (isDrawOnCanvas)
			{
				ibox.Canvas		= this._canvas;
				PBResults pbresults = ibox.paintMultiShape();
				ibox.drawOnPaper();
				return pbresults;
			}
			
			return ibox.results();
		}

		/// <summary>
		/// No sheet size is passed here. Instead, dpCount is assigned after setValues, which for
		/// BoxYaoHe and Plane fixes the count and makes the reported paper size the area those
		/// blanks need.
		/// </summary>
		public PBResults paintMultiDP(BoxSort boxsort,BoxLWH boxsize,BoxBII boxbii,PBSize distance,PBCount dpCount,bool isDrawOnCanvas)
		{
			IBox ibox = GetIBox(boxsort);
			ibox.setValues(boxsize,boxbii,distance);
			if (this.isyaokou) ibox.IsYaoKou = true;
			if (this.isxiubian) ibox.IsXiuBian = true;
			ibox.DPCount = dpCount;

			if (isDrawOnCanvas)
			{
				ibox.Canvas		= this._canvas;
				PBResults pbresults = ibox.paintMultiShape();
				ibox.drawOnPaper();
				return pbresults;
			}
			
			return ibox.results();
		}

		/// <summary>
		/// Each call returns a new instance, so no layout state carries between calls. Any unlisted
		/// BoxSort falls back to Plane.
		/// </summary>
		private IBox GetIBox(BoxSort boxsort)
		{
			IBox ibox = null;
			switch (boxsort)
			{
				case BoxSort.Plane :
				{
					ibox = new Plane();
					break;
				}
				case BoxSort.Ellipse :
				{
					ibox = new BoxEllipse();
					break;
				}
				case BoxSort.EllipsePlane :
				{
					ibox = new BoxEllipsePlane();
					break;
				}
				case BoxSort.ShuangGai :
				{
					ibox = new BoxShuangGai();
					break;
				}
				case BoxSort.JiaoCha :
				{
					ibox = new BoxJiaoCha();
					break;
				}
				case BoxSort.YaoHe :
				{
					ibox = new BoxYaoHe();
					break;
				}
				case BoxSort.DingZi :
				{
					ibox = new BoxDingZi();
					break;
				}
				case BoxSort.DingZiPlane :
				{
					ibox = new BoxDingZiPlane();
					break;
				}
				case BoxSort.KaiGai :
				{
					ibox = new BoxKaiGai();
					break;
				}
				case BoxSort.KaiGaiPlane :
				{
					ibox = new BoxKaiGaiPlane();
					break;
				}
				case BoxSort.KaiGaiS :
				{
					ibox = new BoxKaiGaiS();
					break;
				}
				case BoxSort.TiHe :
				{
					ibox = new BoxTiHe();
					break;
				}
				case BoxSort.ShiZi :
				{
					ibox = new BoxShiZi();
					break;
				}
				case BoxSort.ShiZiPlane :
				{
					ibox = new BoxShiZiPlane();
					break;
				}
				default :
				{
					ibox = new Plane();
					break;
				}
			}
			return ibox;
		}

		/// <summary>
		/// Each storage call creates its own PBData and passes the arguments through unchanged.
		/// </summary>
		public void saveToDB(PBResults results)
		{
			PBData pbdata = new PBData();
			pbdata.saveToDB(results);
		}
		
		public PBResults openFromDB(int id)
		{
			PBData pbdata = new PBData();
			return pbdata.openFromDB(id);
		}

		public ArrayList[] openAllRecords(string field,string where)
		{
			PBData pbdata = new PBData();
			return pbdata.openAllRecords(field,where);
		}

		public void deleteFromDB(string where)
		{
			PBData pbdata = new PBData();
			pbdata.deleteFromDB(where);
		}

		#endregion

	}
}
