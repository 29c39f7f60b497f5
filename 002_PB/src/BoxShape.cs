using System.Drawing;
using System.Drawing.Drawing2D;

namespace PB
{
	/// <summary>
	/// 盒子形状
	/// 它详述了盒子在纸上的排列，最终的图形由此绘制出来。
	/// </summary>
	public abstract partial class BoxShape
	{

		/// <summary>
		/// Inputs below are plain fields; derived sizes in subclasses are recomputed on every
		/// property read, so changing any of them changes all later results.
		/// </summary>
		private BoxLWH boxLWH;
		private BoxBII boxBII;
		private PBSize distance;
		private PBSize paper;
		private PBCount dpCount;

		private bool isyaokou;
		private bool isxiubian;

		private Graphics canvas;

		public GraphicsPath boxShapePath;
		public GraphicsPath boxShapePathNoneColor;

		private float zoom;

		public static Color pbForeColor;
		public static Color pbBackColor = Color.White;
		public static Color pbBorderColor = Color.Black;
		/// <summary>
		/// The brush takes pbForeColor when the shape is constructed; changing the static color
		/// later does not recolor brushes that already exist.
		/// </summary>
		public Brush brushFill = new SolidBrush(pbForeColor);
		public Brush brushBack = new SolidBrush(pbBackColor);
		public Pen pen = new Pen(pbBorderColor);


		// PBPoint 数组，用来存储起始点
		protected int[] pbX = new int[10];
		protected int[] pbY = new int[10];


		public BoxLWH BoxLWH
		{
			get { return boxLWH; }
			set { boxLWH = value; }
		}

		public BoxBII BoxBII
		{
			get { return boxBII; }
			set { boxBII = value; }
		}

		public PBSize Distance
		{
			get { return distance; }
			set { distance = value; }
		}

		public PBSize Paper
		{
			get { return paper; }
			set { paper = value; }
		}

		public PBCount DPCount
		{
			get { return dpCount; }
			set { dpCount = value; }
		}

		public bool IsXiuBian
		{
			get{ return isxiubian;}
			set{ isxiubian = value;}
		}

		public bool IsYaoKou
		{
			get{ return isyaokou;}
			set{ isyaokou = value;}
		}

		/// <summary>
		/// Gripper plus trim margin for the sheet. The gripper goes on the shorter side, so a
		/// landscape sheet gets (6,16) and a portrait one gets (16,6). Without trim the gripper
		/// alone is 10; trim alone is 6 on each axis.
		/// </summary>
		public PBSize YaoKou
		{
			get
			{
				if(isyaokou)
				{
					if(isxiubian)//有修边有咬口
					{
						if(paper.HNumber >= paper.VNumber) return new PBSize(6,16);
						else 
							return new PBSize(16,6);
					}
					else//有咬口无修边
					{
						if(paper.HNumber >= paper.VNumber) return new PBSize(0,10);
						else
							return new PBSize(10,0);
					}
				}
				else
				{
					if(isxiubian)//无咬口有修边
					{
						return new PBSize(6,6);
					}
					else//无咬口无修边
					{
						return new PBSize(0,0);
					}
				}
			}
		}

		public Graphics Canvas
		{
			get { return canvas; }
			set { canvas = value; }
		}

		public float Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}




		
		public BoxShape()
		{
			boxShapePath = new GraphicsPath();
			boxShapePathNoneColor = new GraphicsPath();
		}


		public void setValues( BoxLWH boxLWH)
		{
			BoxLWH = boxLWH;
		}
		public void setValues( BoxLWH boxLWH,BoxBII boxBII)
		{
			BoxLWH = boxLWH;
			BoxBII = boxBII;

		}

		public void setValues( BoxLWH boxLWH,PBSize paper,PBSize distance)
		{
			BoxLWH = boxLWH;
			Paper = paper;
			Distance = distance;
		}
		public void setValues( BoxLWH boxLWH,BoxBII boxBII,PBSize distance)
		{
			BoxLWH = boxLWH;
			BoxBII = boxBII;
			Distance = distance;
		}

		public void setValues( BoxLWH boxLWH,BoxBII boxBII,PBSize paper,PBSize distance)
		{
			BoxLWH = boxLWH;
			BoxBII = boxBII;
			Paper = paper;
			Distance = distance;
		}

		/// <summary>
		/// x and y index the grid arrays separately, so the point is column x and row y of the
		/// current piece.
		/// </summary>
		protected Point PBPoint(int x,int y)//pb点数组中的实际点
		{
			return new Point(pbX[x],pbY[y]);
		}

		protected void drawPaper(PBSize paperSize)
		{
		}

		protected void drawRectangle(Point ltPoint, Size whSize)
		{
			Rectangle rectangle = new Rectangle(ltPoint, whSize);

			boxShapePath.AddRectangle(rectangle);
		}
		protected void drawRectangleNoneColor(Point ltPoint, Size whSize)
		{
			Rectangle rectangle = new Rectangle(ltPoint, whSize);
			boxShapePathNoneColor.AddRectangle(rectangle);
		}
		protected void drawEllipse(Point ltPoint, Size whSize)
		{
			Rectangle rectangle = new Rectangle(ltPoint, whSize);

			boxShapePath.AddEllipse(rectangle);
		}

		/// <summary>
		/// The unfilled path is outlined first. The filled path is then filled and outlined last,
		/// so its border is drawn on top of its fill.
		/// </summary>
		public void drawOnPaper()//显示盒子
		{
			// Clears the screen buffer canvas each time.
			Canvas.Clear(pbBackColor);

			//separate the shape into two paths:drawn with border or not.
			Canvas.DrawPath(pen, boxShapePathNoneColor);
			Canvas.FillPath(brushFill, boxShapePath);
			Canvas.DrawPath(pen, boxShapePath);			
		}
	}
}
