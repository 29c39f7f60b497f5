/*
 * A pop-up picker that shows ten picture tiles in a scrolling strip, one for each PB.BoxSort
 * value. Clicking a tile stores that value on formPBMain and refreshes its UI, then hides
 * changeDirection, opens the input panel and closes this picker. Hovering over a tile hides its
 * border. The scroll bar moves the inner strip within the fixed 360-pixel view.
 */
namespace UI.UPB
{
	using PB;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	public class PanelBoxSort : UserControl
	{
		/// <summary>
		/// Set by the owner. Clicking a tile or leaving the panel calls through this field, so it
		/// must not be null by then.
		/// </summary>
		public FormPBMain formPBMain;
		private Panel panelBottom;
		private VScrollBar vScrollBarBoxSort;
		private Panel panelBorder;
		private PictureBox pictureBoxPlane;
		private PictureBox pictureBoxEllipse;
		private PictureBox pictureBoxJiaoCha;
		private PictureBox pictureBoxYaoHe;
		private PictureBox pictureBoxDingZi;
		private PictureBox pictureBoxKaiGai;
		private PictureBox pictureBoxKaiGaiS;
		private PictureBox pictureBoxTiHe;
		private PictureBox pictureBoxShiZi;
		private PictureBox pictureBoxShuangGai;
		private ToolTip toolTipBoxSort;
		private IContainer components;

		public PanelBoxSort()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// The container holds the tooltip, so this disposes the tooltip too.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tiles are 120x90 and stacked at y = 0, 90, … 810, which fills the 900-pixel panelBottom.
		/// The 360-pixel view shows four tiles at once. SmallChange scrolls one tile and
		/// LargeChange scrolls two.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ResourceManager manager = new ResourceManager(typeof(PanelBoxSort));
			this.panelBottom = new Panel();
			this.pictureBoxPlane = new PictureBox();
			this.pictureBoxEllipse = new PictureBox();
			this.pictureBoxShuangGai = new PictureBox();
			this.pictureBoxJiaoCha = new PictureBox();
			this.pictureBoxYaoHe = new PictureBox();
			this.pictureBoxDingZi = new PictureBox();
			this.pictureBoxKaiGai = new PictureBox();
			this.pictureBoxKaiGaiS = new PictureBox();
			this.pictureBoxTiHe = new PictureBox();
			this.pictureBoxShiZi = new PictureBox();
			this.vScrollBarBoxSort = new VScrollBar();
			this.panelBorder = new Panel();
			this.toolTipBoxSort = new ToolTip(this.components);
			this.panelBottom.SuspendLayout();
			this.panelBorder.SuspendLayout();
			base.SuspendLayout();
			this.panelBottom.Controls.Add(this.pictureBoxPlane);
			this.panelBottom.Controls.Add(this.pictureBoxEllipse);
			this.panelBottom.Controls.Add(this.pictureBoxShuangGai);
			this.panelBottom.Controls.Add(this.pictureBoxJiaoCha);
			this.panelBottom.Controls.Add(this.pictureBoxYaoHe);
			this.panelBottom.Controls.Add(this.pictureBoxDingZi);
			this.panelBottom.Controls.Add(this.pictureBoxKaiGai);
			this.panelBottom.Controls.Add(this.pictureBoxKaiGaiS);
			this.panelBottom.Controls.Add(this.pictureBoxTiHe);
			this.panelBottom.Controls.Add(this.pictureBoxShiZi);
			this.panelBottom.Location = new Point(2, 0);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(140, 900);
			this.panelBottom.TabIndex = 1;
			this.pictureBoxPlane.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxPlane.Image = (Image) manager.GetObject("pictureBoxPlane.Image");
			this.pictureBoxPlane.Location = new Point(0, 630);
			this.pictureBoxPlane.Name = "pictureBoxPlane";
			this.pictureBoxPlane.Size = new Size(120, 90);
			this.pictureBoxPlane.TabIndex = 0;
			this.pictureBoxPlane.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxPlane, "矩形");
			this.pictureBoxPlane.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxPlane.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxPlane.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxEllipse.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxEllipse.Image = (Image) manager.GetObject("pictureBoxEllipse.Image");
			this.pictureBoxEllipse.Location = new Point(0, 720);
			this.pictureBoxEllipse.Name = "pictureBoxEllipse";
			this.pictureBoxEllipse.Size = new Size(120, 90);
			this.pictureBoxEllipse.TabIndex = 0;
			this.pictureBoxEllipse.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxEllipse, "圆形");
			this.pictureBoxEllipse.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxEllipse.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxEllipse.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxShuangGai.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxShuangGai.Image = (Image) manager.GetObject("pictureBoxShuangGai.Image");
			this.pictureBoxShuangGai.Location = new Point(0, 0);
			this.pictureBoxShuangGai.Name = "pictureBoxShuangGai";
			this.pictureBoxShuangGai.Size = new Size(120, 90);
			this.pictureBoxShuangGai.TabIndex = 0;
			this.pictureBoxShuangGai.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxShuangGai, "双盖型");
			this.pictureBoxShuangGai.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxShuangGai.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxShuangGai.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxJiaoCha.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxJiaoCha.Image = (Image) manager.GetObject("pictureBoxJiaoCha.Image");
			this.pictureBoxJiaoCha.Location = new Point(0, 90);
			this.pictureBoxJiaoCha.Name = "pictureBoxJiaoCha";
			this.pictureBoxJiaoCha.Size = new Size(120, 90);
			this.pictureBoxJiaoCha.TabIndex = 0;
			this.pictureBoxJiaoCha.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxJiaoCha, "交叉型");
			this.pictureBoxJiaoCha.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxJiaoCha.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxJiaoCha.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxYaoHe.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxYaoHe.Image = (Image) manager.GetObject("pictureBoxYaoHe.Image");
			this.pictureBoxYaoHe.Location = new Point(0, 180);
			this.pictureBoxYaoHe.Name = "pictureBoxYaoHe";
			this.pictureBoxYaoHe.Size = new Size(120, 90);
			this.pictureBoxYaoHe.TabIndex = 0;
			this.pictureBoxYaoHe.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxYaoHe, "药盒型");
			this.pictureBoxYaoHe.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxYaoHe.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxYaoHe.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxDingZi.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxDingZi.Image = (Image) manager.GetObject("pictureBoxDingZi.Image");
			this.pictureBoxDingZi.Location = new Point(0, 270);
			this.pictureBoxDingZi.Name = "pictureBoxDingZi";
			this.pictureBoxDingZi.Size = new Size(120, 90);
			this.pictureBoxDingZi.TabIndex = 0;
			this.pictureBoxDingZi.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxDingZi, "丁字普通型");
			this.pictureBoxDingZi.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxDingZi.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxDingZi.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxKaiGai.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxKaiGai.Image = (Image) manager.GetObject("pictureBoxKaiGai.Image");
			this.pictureBoxKaiGai.Location = new Point(0, 360);
			this.pictureBoxKaiGai.Name = "pictureBoxKaiGai";
			this.pictureBoxKaiGai.Size = new Size(120, 90);
			this.pictureBoxKaiGai.TabIndex = 0;
			this.pictureBoxKaiGai.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxKaiGai, "丁字开盖型");
			this.pictureBoxKaiGai.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxKaiGai.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxKaiGai.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxKaiGaiS.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxKaiGaiS.Image = (Image) manager.GetObject("pictureBoxKaiGaiS.Image");
			this.pictureBoxKaiGaiS.Location = new Point(0, 450);
			this.pictureBoxKaiGaiS.Name = "pictureBoxKaiGaiS";
			this.pictureBoxKaiGaiS.Size = new Size(120, 90);
			this.pictureBoxKaiGaiS.TabIndex = 0;
			this.pictureBoxKaiGaiS.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxKaiGaiS, "丁字开盖加强型");
			this.pictureBoxKaiGaiS.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxKaiGaiS.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxKaiGaiS.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxTiHe.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxTiHe.Image = (Image) manager.GetObject("pictureBoxTiHe.Image");
			this.pictureBoxTiHe.Location = new Point(0, 540);
			this.pictureBoxTiHe.Name = "pictureBoxTiHe";
			this.pictureBoxTiHe.Size = new Size(120, 90);
			this.pictureBoxTiHe.TabIndex = 0;
			this.pictureBoxTiHe.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxTiHe, "提盒型");
			this.pictureBoxTiHe.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxTiHe.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxTiHe.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.pictureBoxShiZi.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxShiZi.Image = (Image) manager.GetObject("pictureBoxShiZi.Image");
			this.pictureBoxShiZi.Location = new Point(0, 810);
			this.pictureBoxShiZi.Name = "pictureBoxShiZi";
			this.pictureBoxShiZi.Size = new Size(120, 90);
			this.pictureBoxShiZi.TabIndex = 0;
			this.pictureBoxShiZi.TabStop = false;
			this.toolTipBoxSort.SetToolTip(this.pictureBoxShiZi, "十字盒型");
			this.pictureBoxShiZi.Click += new EventHandler(this.selectBoxSort);
			this.pictureBoxShiZi.MouseEnter += new EventHandler(this.pictureBoxEnter);
			this.pictureBoxShiZi.MouseLeave += new EventHandler(this.pictureBoxLeave);
			this.vScrollBarBoxSort.Dock = DockStyle.Right;
			this.vScrollBarBoxSort.LargeChange = 180;
			this.vScrollBarBoxSort.Location = new Point(117, 0);
			this.vScrollBarBoxSort.Maximum = 720;
			this.vScrollBarBoxSort.Name = "vScrollBarBoxSort";
			this.vScrollBarBoxSort.Size = new Size(23, 360);
			this.vScrollBarBoxSort.SmallChange = 90;
			this.vScrollBarBoxSort.TabIndex = 0;
			this.vScrollBarBoxSort.Scroll += new ScrollEventHandler(this.vScrollBarBoxSort_Scroll);
			this.panelBorder.Controls.Add(this.vScrollBarBoxSort);
			this.panelBorder.Controls.Add(this.panelBottom);
			this.panelBorder.Dock = DockStyle.Fill;
			this.panelBorder.Location = new Point(0, 0);
			this.panelBorder.Name = "panelBorder";
			this.panelBorder.Size = new Size(140, 360);
			this.panelBorder.TabIndex = 2;
			this.panelBorder.MouseLeave += new EventHandler(this.panelBorder_MouseLeave);
			this.toolTipBoxSort.AutomaticDelay = 100;
			base.Controls.Add(this.panelBorder);
			base.Name = "PanelBoxSort";
			base.Size = new Size(140, 360);
			this.panelBottom.ResumeLayout(false);
			this.panelBorder.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Leaving the bordered area closes this panel, so the owner must set formPBMain before the
		/// pointer can enter or leave it. Moving onto a picture or the scroll bar inside it also
		/// raises a leave, and keeps the panel open.
		/// </summary>
		private void panelBorder_MouseLeave(object sender, EventArgs e)
		{
			if (this.panelBorder.RectangleToScreen(this.panelBorder.ClientRectangle).Contains(Control.MousePosition)) return;
			this.formPBMain.closePanelBoxSort();
		}

		private void pictureBoxEnter(object sender, EventArgs e)
		{
			((PictureBox) sender).BorderStyle = BorderStyle.None;
		}

		private void pictureBoxLeave(object sender, EventArgs e)
		{
			// Mono gives a PictureBox a new window when its border changes, and that raises a
			// leave while the pointer is still on it: keep the highlight then.
			PictureBox box = (PictureBox) sender;
			if (box.Visible && box.RectangleToScreen(box.ClientRectangle).Contains(Control.MousePosition)) return;
			box.BorderStyle = BorderStyle.FixedSingle;
		}

		private void selectBoxSort(object sender, EventArgs e)
		{
			PictureBox box = (PictureBox) sender;
			// Drops the 10-character "pictureBox" prefix, so "pictureBoxKaiGaiS" gives "KaiGaiS".
			// A renamed tile matches no case and leaves BoxSort unchanged, but the steps after the
			// switch still run.
			string key = box.Name.Substring(10, box.Name.Length - 10);
			switch (key)
			{
				case "Plane":
					this.formPBMain.BoxSort = PB.BoxSort.Plane;
					this.formPBMain.SetPBMainUI(PB.BoxSort.Plane, true);
					break;

				case "Ellipse":
					this.formPBMain.BoxSort = PB.BoxSort.Ellipse;
					this.formPBMain.SetPBMainUI(PB.BoxSort.Ellipse, true);
					break;

				case "ShuangGai":
					this.formPBMain.BoxSort = PB.BoxSort.ShuangGai;
					this.formPBMain.SetPBMainUI(PB.BoxSort.ShuangGai, true);
					break;

				case "JiaoCha":
					this.formPBMain.BoxSort = PB.BoxSort.JiaoCha;
					this.formPBMain.SetPBMainUI(PB.BoxSort.JiaoCha, true);
					break;

				case "YaoHe":
					this.formPBMain.BoxSort = PB.BoxSort.YaoHe;
					this.formPBMain.SetPBMainUI(PB.BoxSort.YaoHe, true);
					break;

				case "DingZi":
					this.formPBMain.BoxSort = PB.BoxSort.DingZi;
					this.formPBMain.SetPBMainUI(PB.BoxSort.DingZi, true);
					break;

				case "KaiGai":
					this.formPBMain.BoxSort = PB.BoxSort.KaiGai;
					this.formPBMain.SetPBMainUI(PB.BoxSort.KaiGai, true);
					break;

				case "KaiGaiS":
					this.formPBMain.BoxSort = PB.BoxSort.KaiGaiS;
					this.formPBMain.SetPBMainUI(PB.BoxSort.KaiGaiS, true);
					break;

				case "TiHe":
					this.formPBMain.BoxSort = PB.BoxSort.TiHe;
					this.formPBMain.SetPBMainUI(PB.BoxSort.TiHe, true);
					break;

				case "ShiZi":
					this.formPBMain.BoxSort = PB.BoxSort.ShiZi;
					this.formPBMain.SetPBMainUI(PB.BoxSort.ShiZi, true);
					break;
			}
			// These steps run after the switch for any tile.
			this.formPBMain.changeDirection.Visible = false;
			this.formPBMain.openPanelInput();
			this.formPBMain.closePanelBoxSort();
		}

		private void vScrollBarBoxSort_Scroll(object sender, ScrollEventArgs e)
		{
			// Moving the strip up by Value scrolls it. The highest value the user can reach is
			// Maximum − LargeChange + 1 = 541, which puts 541..901 in view, so the last tile at
			// 810..900 can be shown.
			this.panelBottom.Top = -this.vScrollBarBoxSort.Value;
		}
	}
}
