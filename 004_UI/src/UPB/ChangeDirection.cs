/*
 * Shows a 60x60 clickable button with a horizontal or vertical arrow over a filled ellipse, and
 * passes clicks on to the owning main form. drawH or drawV paints the background ellipse into an
 * off-screen bitmap, stamps an arrow image from the embedded resources on top, then shows the
 * bitmap in the picture box. formPBMain must be set before any click reaches the control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UI.UPB
{
	public class ChangeDirection : System.Windows.Forms.UserControl
	{
		public FormPBMain formPBMain;
		public static int DirectionState;
		private System.Windows.Forms.PictureBox pictureBox;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Graphics canvas;
		private Bitmap pic=new Bitmap(60, 60);
		private Pen pen = new Pen(Color.Black,1) ;
		private	SolidBrush brush = new SolidBrush(Color.FromName("Control")) ;
		private	SolidBrush brushCoral = new SolidBrush(Color.Coral) ;

		public ChangeDirection()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			
			canvas   =pictureBox.CreateGraphics() ;
			// The picture box's Graphics is released and replaced, so all drawing goes into the
			// off-screen 60x60 bitmap, not onto the picture box surface.
			canvas.Dispose();
			canvas = Graphics.FromImage(pic) ;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The canvas draws into pic, so it is released before the bitmap it wraps.
				canvas.Dispose();
				pic.Dispose();
				pen.Dispose();
				brush.Dispose();
				brushCoral.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(60, 60);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// ChangeDirection
			// 
			this.Controls.Add(this.pictureBox);
			this.Name = "ChangeDirection";
			this.Size = new System.Drawing.Size(60, 60);
			this.ResumeLayout(false);

		}
		#endregion

		//*****************d*******************************bottom
		void drawBottom  () {
		
			//绘制背景椭圆
			canvas.FillEllipse (brush, 0, 0, 60 ,60 );

		}

		//*****************d*******************************H
		public void drawH() {
			drawBottom();
			// The horizontal arrow is placed 20 pixels down from the top, while drawV places the
			// vertical arrow 20 pixels in from the left.
			canvas.DrawImage( LoadPicture("HArrow") , new Point(0,20));
			setPic();
		}

		//*****************d*******************************V
		public void drawV() {
			drawBottom();
			canvas.DrawImage( LoadPicture("VArrow") , new Point(20,0));
			setPic();
		}

		#region 取资源图片
		public System.Drawing.Image LoadPicture(String imagename)
		{
			try
			{ 
				System.Reflection.Assembly _assembly; 
				_assembly =this.GetType().Assembly; //读取保存图片的窗体类型
				// Images come from the "UI.UPB.Images" resource set in this control's assembly,
				// and the requested name is trimmed first.
				System.Resources.ResourceManager rm = new System.Resources.ResourceManager("UI.UPB.Images",_assembly); 
                return(System.Drawing.Image)rm.GetObject(imagename.Trim());
			}catch(Exception)
			{
				// Any exception during lookup shows this error box and returns null.
				MessageBox.Show("翻转按钮图片加载失败!","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
		}
		#endregion 取资源图片

		private void pictureBox_Click(object sender, System.EventArgs e)
		{
			formPBMain.ChangeDirection() ;
		}

		private void setPic(){
			if(pic != null) {
				try{
					// The same bitmap is assigned after every redraw, so the picture box displays
					// the latest drawing.
					this.pictureBox.Image = pic;
				}
				catch(Exception){
				}
			}
		}
	}
}
