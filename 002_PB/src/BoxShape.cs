using System.Drawing;
using System.Drawing.Drawing2D;

namespace PB
{
	/// <summary>
	/// 盒子形状
	/// 它详述了盒子在纸上的排列，最终的图形由此绘制出来。
	/// </summary>
	public abstract class BoxShape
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
		/// Adds one closed flap outline in the box r. fixedSide is the edge it shares with its
		/// panel: 0 bottom, 1 top, 2 right, 3 left. The free edge is cut off at its corners, or
		/// rounded.
		/// </summary>
		private void drawFlap(Rectangle r, int fixedSide, bool rounded)
		{
			// Local points: X runs along the fixed edge, Y away from it.
			int length = fixedSide < 2 ? r.Width : r.Height;
			int depth = fixedSide < 2 ? r.Height : r.Width;
			int cut = System.Math.Min(depth, length / 4);
			System.Collections.ArrayList local = new System.Collections.ArrayList();
			local.Add(new PointF(0, 0));
			local.Add(new PointF(length, 0));
			if (rounded)
			{
				for (int corner = 0; corner < 2; corner++)
					for (int i = 0; i <= 6; i++)
					{
						double a = System.Math.PI * (corner * 6 + i) / 12;
						local.Add(new PointF((corner == 0 ? length - cut : cut) + cut * (float)System.Math.Cos(a), depth - cut + cut * (float)System.Math.Sin(a)));
					}
			}
			else
			{
				local.Add(new PointF(length - cut, depth));
				local.Add(new PointF(cut, depth));
			}

			PointF[] points = new PointF[local.Count];
			for (int n = 0; n < points.Length; n++)
			{
				PointF p = (PointF)local[n];
				switch (fixedSide)
				{
					case 0: points[n] = new PointF(r.Left + p.X, r.Bottom - p.Y); break;
					case 1: points[n] = new PointF(r.Left + p.X, r.Top + p.Y); break;
					case 2: points[n] = new PointF(r.Right - p.Y, r.Top + p.X); break;
					default: points[n] = new PointF(r.Left + p.Y, r.Top + p.X); break;
				}
			}
			boxShapePath.AddPolygon(points);
		}

		/// <summary>
		/// 插舌: startPoint is the top-left corner. 0 fixed below, 1 fixed above; 2 and 3 turn the
		/// size and are fixed on the right and on the left.
		/// </summary>
		protected void drawInsertTongue(Point startPoint, Size whSize, int direction)
		{
			Size size = direction < 2 ? whSize : new Size(whSize.Height, whSize.Width);
			drawFlap(new Rectangle(startPoint, size), direction, true);
		}

		/// <summary>
		/// 内舌: startPoint is the bottom-right (0), bottom-left (1), top-right (2) or top-left (3)
		/// corner, fixed along the bottom (0,1) or top (2,3); 4-7 turn the size and are fixed on
		/// the right (4,6) or left (5,7).
		/// </summary>
		protected void drawInnerTongue(Point startPoint, Size whSize, int direction)
		{
			Size size = direction < 4 ? whSize : new Size(whSize.Height, whSize.Width);
			int x = direction % 2 == 0 ? startPoint.X - size.Width : startPoint.X;
			int y = direction % 4 < 2 ? startPoint.Y - size.Height : startPoint.Y;
			drawFlap(new Rectangle(new Point(x, y), size), direction < 4 ? direction / 2 : 2 + direction % 2, false);
		}

		/// <summary>
		/// 粘位: top-left at startPoint, fixed at the bottom (0), top (1), right (2) or left (3).
		/// </summary>
		protected void drawBinding(Point startPoint, Size whSize, int direction)
		{
			drawFlap(new Rectangle(startPoint, whSize), direction, false);
		}

		/// <summary>
		/// 插底: 0 above startPoint, fixed at its bottom; 1 below it, fixed at its top.
		/// </summary>
		protected void drawChaDi(Point startPoint, Size whSize, int direction)
		{
			int y = direction == 0 ? startPoint.Y - whSize.Height : startPoint.Y;
			drawFlap(new Rectangle(new Point(startPoint.X, y), whSize), direction, false);
		}

		/// <summary>
		/// 提手: a handle flap above startPoint, fixed at its bottom, with a hand hole.
		/// </summary>
		protected void drawTiShou(Point startPoint, Size whSize, int direction)
		{
			Rectangle r = new Rectangle(new Point(startPoint.X, startPoint.Y - whSize.Height), whSize);
			drawFlap(r, 0, true);
			boxShapePath.AddEllipse(r.Left + r.Width / 3, r.Top + r.Height / 3, r.Width / 3, r.Height / 3);
		}

		/// <summary>
		/// 挂臂: a flap above startPoint, fixed at its bottom.
		/// </summary>
		protected void drawGuaBi(Point startPoint, Size whSize, int direction)
		{
			drawFlap(new Rectangle(new Point(startPoint.X, startPoint.Y - whSize.Height), whSize), 0, false);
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
