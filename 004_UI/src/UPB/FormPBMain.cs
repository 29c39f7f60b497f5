/*
 * Main window for laying box blanks out on a sheet. The picker panel sets BoxSort and calls
 * SetPBMainUI, which enables only the size boxes that style reads. layOut reads the inputs and has
 * CPB work out the layout once without drawing, to size a bitmap, and then again drawing on it,
 * and shows the figures. The last multi-blank result stays in lastResults for Save, and recordIds
 * runs parallel to the list box so a selected row maps to its database ID. The standard, 开幅 and 规格
 * combos fill each other in turn from PaperData and end by writing the sheet length and width.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DB;
using PB;
using Reg;

namespace UI.UPB
{
	/// <summary>
	/// 拼版主界面: the style picker, the inputs, the drawn layout with its result, and the saved
	/// layouts.
	/// </summary>
	public class FormPBMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The style picked in the panel or restored by Open; layOut swaps it for its 矩形拼法 form
		/// when checkBoxPlane is ticked.
		/// </summary>
		public PB.BoxSort BoxSort;
		/// <summary>
		/// Shown after every layout; clicking it leads back into this form's ChangeDirection
		/// through formPBMain.
		/// </summary>
		public ChangeDirection changeDirection;

		/// <summary>
		/// Indexed by (int)BoxSort, so each caption must sit at its style's enum value, or
		/// SetPBMainUI and layOut index out of range.
		/// </summary>
		private static readonly string[] boxSortNames = { "矩形", "圆形", "圆形", "双盖型", "交叉型", "药盒型", "丁字普通型", "丁字普通型", "丁字开盖型", "丁字开盖型", "丁字开盖加强型", "提盒型", "十字盒型", "十字盒型" };
		// 矩形拼法: each of these styles has its rectangular arrangement at the same place below.
		private static readonly PB.BoxSort[] stylesWithPlane = { PB.BoxSort.Ellipse, PB.BoxSort.DingZi, PB.BoxSort.KaiGai, PB.BoxSort.ShiZi };
		/// <summary>
		/// Parallel to stylesWithPlane: layOut maps forward by index and buttonOpen_Click maps
		/// back, so both arrays need the same length and order.
		/// </summary>
		private static readonly PB.BoxSort[] planeSorts = { PB.BoxSort.EllipsePlane, PB.BoxSort.DingZiPlane, PB.BoxSort.KaiGaiPlane, PB.BoxSort.ShiZiPlane };

		private CPB cpb = new CPB();
		private PaperData paperData;
		/// <summary>
		/// Set only by the multi-blank branches of layOut, which is why buttonSave is enabled only
		/// after such a layout.
		/// </summary>
		private PBResults lastResults;
		/// <summary>
		/// Kept in step with listBoxRecords by loadRecords: list item i is the record with ID
		/// recordIds[i].
		/// </summary>
		private ArrayList recordIds = new ArrayList();

		private MenuStrip menuStrip;
		private Button buttonBoxSort;
		private Label labelBoxSort;
		private PanelBoxSort panelBoxSort;
		private Panel panelInput;
		// 长 宽 高 粘位 插舌 内舌 底高, in the order of BoxLWH and BoxBII.
		private TextBox[] sizeBoxes = new TextBox[7];
		private CheckBox checkBoxPlane, checkBoxYaoKou, checkBoxXiuBian;
		private TextBox textBoxHDistance, textBoxVDistance, textBoxPaperLength, textBoxPaperWidth, textBoxHCount, textBoxVCount;
		private ComboBox comboBoxPaperStandard, comboBoxKaiFu, comboBoxPaperSize;
		private TextBox textBoxCompany, textBoxProduct, textBoxRemark;
		private Button buttonCalculate, buttonSave, buttonOpen, buttonDelete;
		private ListBox listBoxRecords;
		private PictureBox pictureBoxCanvas;
		private TextBox textBoxResult;

		public FormPBMain()
		{
			// Must run first, since the standards go into the combo it creates; a null list leaves
			// that combo empty.
			InitializeComponent();
			paperData = new PaperData();
			ArrayList standards = paperData.GetPaperStandardList();
			if (standards != null) comboBoxPaperStandard.Items.AddRange(standards.ToArray());
			loadRecords();
		}

		/// <summary>
		/// Builds every control in code, each named so the tests can find it. Rows are 28 pixels
		/// apart, with a box at y = 8 + 28 * row, e.g. the Calculate button at row 10 sits at 288.
		/// Size box i goes to column i % 2, row i / 2, so 底高 (i = 6) lands at column 0, row 3,
		/// beside the 矩形拼法 box. The picker and the inputs share one spot at (8, 60), and the picker
		/// is brought to the front when shown.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new MenuStrip();
			this.menuStrip.Items.Add("注册(&R)", null, new EventHandler(this.menuItemReg_Click));

			this.buttonBoxSort = newButton("buttonBoxSort", "盒型(&B)", this, 8, 32, new EventHandler(this.buttonBoxSort_Click));
			this.labelBoxSort = new Label();
			this.labelBoxSort.Location = new Point(96, 36);
			this.labelBoxSort.Size = new Size(200, 20);
			this.labelBoxSort.Text = "请选择盒型";

			this.panelBoxSort = new PanelBoxSort();
			this.panelBoxSort.formPBMain = this;
			this.panelBoxSort.Location = new Point(8, 60);
			this.panelBoxSort.Visible = false;

			this.panelInput = new Panel();
			this.panelInput.Name = "panelInput";
			this.panelInput.Location = new Point(8, 60);
			this.panelInput.Size = new Size(300, 570);
			this.panelInput.Visible = false;
			string[] sizeNames = { "Length", "Width", "Height", "Binding", "InsertTongue", "InnerTongue", "BottomHeight" };
			string[] sizeCaptions = { "长", "宽", "高", "粘位", "插舌", "内舌", "底高" };
			for (int i = 0; i < this.sizeBoxes.Length; i++)
				this.sizeBoxes[i] = newTextBox("textBox" + sizeNames[i], sizeCaptions[i], i % 2, i / 2);
			this.checkBoxPlane = newCheckBox("checkBoxPlane", "矩形拼法", 150, 3 * 28 + 8);
			this.textBoxHDistance = newTextBox("textBoxHDistance", "横向间距", 0, 4);
			this.textBoxVDistance = newTextBox("textBoxVDistance", "竖向间距", 1, 4);
			this.checkBoxYaoKou = newCheckBox("checkBoxYaoKou", "咬口", 8, 5 * 28 + 8);
			this.checkBoxXiuBian = newCheckBox("checkBoxXiuBian", "修边", 150, 5 * 28 + 8);
			this.comboBoxPaperStandard = newComboBox("comboBoxPaperStandard", "纸张标准", 0, 6, ComboBoxStyle.DropDown, new EventHandler(this.comboBoxPaperStandard_SelectedIndexChanged));
			this.comboBoxKaiFu = newComboBox("comboBoxKaiFu", "开幅", 1, 6, ComboBoxStyle.DropDownList, new EventHandler(this.comboBoxKaiFu_SelectedIndexChanged));
			this.comboBoxPaperSize = newComboBox("comboBoxPaperSize", "规格", 0, 7, ComboBoxStyle.DropDownList, new EventHandler(this.comboBoxPaperSize_SelectedIndexChanged));
			this.comboBoxPaperSize.Width = 226;
			this.textBoxPaperLength = newTextBox("textBoxPaperLength", "纸长", 0, 8);
			this.textBoxPaperWidth = newTextBox("textBoxPaperWidth", "纸宽", 1, 8);
			this.textBoxHCount = newTextBox("textBoxHCount", "横向定数", 0, 9);
			this.textBoxVCount = newTextBox("textBoxVCount", "竖向定数", 1, 9);
			this.buttonCalculate = newButton("buttonCalculate", "计算(&C)", this.panelInput, 8, 10 * 28 + 8, new EventHandler(this.buttonCalculate_Click));
			this.textBoxCompany = newTextBox("textBoxCompany", "公司", 0, 11);
			this.textBoxProduct = newTextBox("textBoxProduct", "产品", 1, 11);
			this.textBoxRemark = newTextBox("textBoxRemark", "备注", 0, 12);
			this.textBoxRemark.Width = 226;
			this.buttonSave = newButton("buttonSave", "保存(&S)", this.panelInput, 8, 13 * 28 + 8, new EventHandler(this.buttonSave_Click));
			this.buttonSave.Enabled = false;
			this.listBoxRecords = new ListBox();
			this.listBoxRecords.Name = "listBoxRecords";
			this.listBoxRecords.Location = new Point(8, 14 * 28 + 8);
			this.listBoxRecords.Size = new Size(284, 120);
			this.panelInput.Controls.Add(this.listBoxRecords);
			this.buttonOpen = newButton("buttonOpen", "打开(&O)", this.panelInput, 8, 538, new EventHandler(this.buttonOpen_Click));
			this.buttonDelete = newButton("buttonDelete", "删除(&D)", this.panelInput, 96, 538, new EventHandler(this.buttonDelete_Click));

			this.pictureBoxCanvas = new PictureBox();
			this.pictureBoxCanvas.Name = "pictureBoxCanvas";
			this.pictureBoxCanvas.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxCanvas.Location = new Point(316, 32);
			this.pictureBoxCanvas.Size = new Size(576, 420);
			this.pictureBoxCanvas.SizeMode = PictureBoxSizeMode.Zoom;
			this.textBoxResult = new TextBox();
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.Location = new Point(316, 460);
			this.textBoxResult.Multiline = true;
			this.textBoxResult.ReadOnly = true;
			this.textBoxResult.ScrollBars = ScrollBars.Vertical;
			this.textBoxResult.Size = new Size(576, 170);
			this.changeDirection = new ChangeDirection();
			this.changeDirection.formPBMain = this;
			this.changeDirection.Location = new Point(828, 36);
			this.changeDirection.Visible = false;

			this.ClientSize = new Size(900, 640);
			this.Controls.Add(this.changeDirection);
			this.Controls.Add(this.panelBoxSort);
			this.Controls.Add(this.pictureBoxCanvas);
			this.Controls.Add(this.textBoxResult);
			this.Controls.Add(this.panelInput);
			this.Controls.Add(this.labelBoxSort);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormPBMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "纸箱拼版";
		}

		// A captioned box in the input panel, two to a row; the caption names it in messages.
		private Control place(Control box, string name, string caption, int column, int row)
		{
			Label label = new Label();
			// The caption sits 3 pixels below its box so the texts line up; column 1 is 150 pixels
			// right, e.g. column 1, row 4 puts the box at (220, 120).
			label.Location = new Point(8 + column * 150, 11 + row * 28);
			label.Size = new Size(60, 20);
			label.Text = caption;
			box.Name = name;
			box.Location = new Point(70 + column * 150, 8 + row * 28);
			box.Size = new Size(72, 21);
			box.Tag = caption;
			this.panelInput.Controls.Add(label);
			this.panelInput.Controls.Add(box);
			return box;
		}

		private TextBox newTextBox(string name, string caption, int column, int row)
		{
			return (TextBox)place(new TextBox(), name, caption, column, row);
		}

		private ComboBox newComboBox(string name, string caption, int column, int row, ComboBoxStyle style, EventHandler changed)
		{
			ComboBox box = (ComboBox)place(new ComboBox(), name, caption, column, row);
			box.DropDownStyle = style;
			box.SelectedIndexChanged += changed;
			return box;
		}

		private CheckBox newCheckBox(string name, string caption, int x, int y)
		{
			CheckBox box = new CheckBox();
			box.Name = name;
			box.Location = new Point(x, y);
			box.Size = new Size(100, 21);
			box.Text = caption;
			this.panelInput.Controls.Add(box);
			return box;
		}

		private Button newButton(string name, string caption, Control parent, int x, int y, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Location = new Point(x, y);
			button.Size = new Size(80, 24);
			button.Text = caption;
			button.Click += click;
			// The parent decides where the button goes: the style button goes on the form, all the
			// others into panelInput.
			parent.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Shows the chosen style and enables the boxes that it reads and no others.
		/// </summary>
		public void SetPBMainUI(PB.BoxSort boxSort, bool enabled)
		{
			// Names the picked style, even when layOut will draw its 矩形拼法 form.
			this.labelBoxSort.Text = "盒型：" + boxSortNames[(int)boxSort];
			bool flat = boxSort == PB.BoxSort.Plane || boxSort == PB.BoxSort.Ellipse;
			bool glued = boxSort == PB.BoxSort.ShuangGai || boxSort == PB.BoxSort.JiaoCha || boxSort == PB.BoxSort.YaoHe || boxSort == PB.BoxSort.DingZi || boxSort == PB.BoxSort.TiHe;
			// One flag per sizeBoxes entry, in the same order. Traced for KaiGaiS: flat and glued
			// are false, so 长, 宽 and 高 are on, 粘位 is off, 插舌 is off by the KaiGaiS exclusion, 内舌
			// is on by the KaiGai clause and 底高 is off, giving {T, T, T, F, F, T, F}.
			bool[] reads = {
				true, true, !flat, glued,
				!flat && boxSort != PB.BoxSort.KaiGaiS,
				glued && boxSort != PB.BoxSort.TiHe || boxSort == PB.BoxSort.KaiGai || boxSort == PB.BoxSort.KaiGaiS,
				boxSort == PB.BoxSort.JiaoCha || boxSort == PB.BoxSort.TiHe };
			// layOut skips disabled boxes and leaves their size at 0, so this decides which sizes
			// reach CPB.
			for (int i = 0; i < this.sizeBoxes.Length; i++) this.sizeBoxes[i].Enabled = enabled && reads[i];
			// The tick itself is left as it is; layOut ignores it for any style without a
			// rectangular form.
			this.checkBoxPlane.Enabled = enabled && Array.IndexOf(stylesWithPlane, boxSort) >= 0;
		}

		public void openPanelInput()
		{
			this.panelInput.Visible = true;
		}

		public void closePanelBoxSort()
		{
			this.panelBoxSort.Visible = false;
		}

		private void buttonBoxSort_Click(object sender, EventArgs e)
		{
			this.panelBoxSort.Visible = true;
			this.panelBoxSort.BringToFront();
		}

		/// <summary>
		/// Turns the sheet and lays it out again.
		/// </summary>
		public void ChangeDirection()
		{
			// The state is static, so it is shared by every window and kept between layouts;
			// layOut reads it to pick drawH or drawV.
			UI.UPB.ChangeDirection.DirectionState = 1 - UI.UPB.ChangeDirection.DirectionState;
			string length = this.textBoxPaperLength.Text;
			this.textBoxPaperLength.Text = this.textBoxPaperWidth.Text;
			this.textBoxPaperWidth.Text = length;
			// Lays out again from the swapped boxes, so a sheet of 787 by 1092 becomes 1092 by
			// 787.
			layOut();
		}

		// An empty box counts as 0 unless the style needs it; otherwise the text must be a whole
		// number, or the result names the box.
		private bool readNumber(TextBox box, bool needed, out int number)
		{
			string text = box.Text.Trim();
			// TryParse sets number to 0 on failure, so an empty optional box yields 0; " 12 "
			// passes after Trim, but "12.5" or an empty needed box gets the message and false.
			if (int.TryParse(text, out number) || (text == "" && !needed)) return true;
			// The message replaces the whole result text, and the caller returns before anything
			// is drawn.
			this.textBoxResult.Text = "请在“" + box.Tag + "”中输入整数。";
			return false;
		}

		private void buttonCalculate_Click(object sender, EventArgs e)
		{
			layOut();
		}

		/// <summary>
		/// 计算: with a fixed count the sheet it needs, else with a sheet the layout on it, else one
		/// blank.
		/// </summary>
		private void layOut()
		{
			int[] sizes = new int[7];
			for (int i = 0; i < this.sizeBoxes.Length; i++)
				if (this.sizeBoxes[i].Enabled && !readNumber(this.sizeBoxes[i], true, out sizes[i])) return;
			int hDistance, vDistance, paperLength, paperWidth, hCount, vCount;
			// Short-circuiting stops at the first bad box, so only that box is named.
			if (!readNumber(this.textBoxHDistance, false, out hDistance) || !readNumber(this.textBoxVDistance, false, out vDistance)
				|| !readNumber(this.textBoxPaperLength, false, out paperLength) || !readNumber(this.textBoxPaperWidth, false, out paperWidth)
				|| !readNumber(this.textBoxHCount, false, out hCount) || !readNumber(this.textBoxVCount, false, out vCount)) return;

			int plane = Array.IndexOf(stylesWithPlane, this.BoxSort);
			// E.g. DingZi with the tick becomes DingZiPlane; for a style outside stylesWithPlane
			// the tick has no effect.
			PB.BoxSort boxSort = plane >= 0 && this.checkBoxPlane.Checked ? planeSorts[plane] : this.BoxSort;
			BoxLWH boxLWH = new BoxLWH(sizes[0], sizes[1], sizes[2]);
			BoxBII boxBII = new BoxBII(sizes[3], sizes[4], sizes[5], sizes[6]);
			PBSize distance = new PBSize(hDistance, vDistance);
			// Set on the shared cpb before both passes, so measuring and drawing see the same
			// settings.
			this.cpb.IsYaoKou = this.checkBoxYaoKou.Checked;
			this.cpb.IsXiuBian = this.checkBoxXiuBian.Checked;

			// Worked out first without drawing, for the size of the bitmap.
			PBSize drawing;
			string result = "盒型：" + boxSortNames[(int)boxSort] + "\r\n";
			PBCount dpCount = new PBCount(hCount, vCount);
			// Both counts must be nonzero; one alone is ignored. With hCount 3, vCount 0 and a
			// sheet of 787 by 1092, multi still holds and the layout goes on that sheet.
			bool fixedCount = hCount != 0 && vCount != 0;
			bool multi = fixedCount || paperLength != 0 && paperWidth != 0;
			// The three cases run in the same order in both passes: a fixed count asks CPB for the
			// sheet it needs, a given sheet is used as is, and otherwise one blank is drawn with
			// room around it.
			if (fixedCount)
				drawing = this.cpb.paintMultiDP(boxSort, boxLWH, boxBII, distance, dpCount, false).PaperSize;
			else if (multi)
				drawing = new PBSize(paperLength, paperWidth);
			else
			{
				PBSize single = this.cpb.paintSingle(boxSort, boxLWH, boxBII, false);
				// E.g. a 300 by 200 blank gets a 320 by 220 bitmap.
				drawing = new PBSize(single.HNumber + 20, single.VNumber + 20);
				result += "展开尺寸：" + single.HNumber + " * " + single.VNumber;
			}

			// Keeps the bitmap at least 1 by 1 when a size comes out 0 or less, which Bitmap would
			// refuse.
			Bitmap bitmap = new Bitmap(Math.Max(drawing.HNumber, 1), Math.Max(drawing.VNumber, 1));
			// cpb draws on whatever Canvas holds, so it must be set before the drawing pass; it is
			// disposed once drawing is done.
			this.cpb.Canvas = Graphics.FromImage(bitmap);
			if (fixedCount)
				this.lastResults = this.cpb.paintMultiDP(boxSort, boxLWH, boxBII, distance, dpCount, true);
			else if (multi)
				this.lastResults = this.cpb.paintMulti(boxSort, boxLWH, boxBII, new PBSize(paperLength, paperWidth), distance, true);
			else
				this.cpb.paintSingle(boxSort, boxLWH, boxBII, true);
			this.cpb.Canvas.Dispose();
			this.pictureBoxCanvas.Image = bitmap;

			// Only the multi branches set lastResults, so a single blank shows just its unfolded
			// size.
			if (multi)
			{
				PBResults r = this.lastResults;
				result += "展开尺寸：" + r.BoxShapeLAW.HNumber + " * " + r.BoxShapeLAW.VNumber + "\r\n"
					+ "横向个数：" + pair(r.BoxShapeCount.HBoxN, r.BoxShapeCount.HBoxN2) + "  竖向个数：" + pair(r.BoxShapeCount.VBoxN, r.BoxShapeCount.VBoxN2)
					+ "  总数：" + r.BoxShapeCount.BoxCount + "\r\n"
					+ "纸张：" + r.PaperSize.HNumber + " * " + r.PaperSize.VNumber + "\r\n"
					+ "拼版尺寸：" + r.UniteLAW.HNumber + " * " + r.UniteLAW.VNumber + "\r\n"
					+ "余量：" + r.PaperLeft.HLeft + " * " + r.PaperLeft.VLeft + "\r\n"
					+ "步距：" + pair(r.Offset.HOffset, r.Offset.HOffset2) + " * " + pair(r.Offset.VOffset, r.Offset.VOffset2);
				foreach (object message in r.PBMessages) result += "\r\n" + message;
			}
			this.textBoxResult.Text = result;
			// Saving needs a multi layout, since Save writes out lastResults.
			this.buttonSave.Enabled = multi;

			// Runs after ChangeDirection has already flipped the state, so the control matches the
			// turned sheet.
			if (UI.UPB.ChangeDirection.DirectionState == 0) this.changeDirection.drawH();
			else this.changeDirection.drawV();
			this.changeDirection.Visible = true;
			this.changeDirection.BringToFront();
		}

		// A count or step with its second number after '/', as saved layouts keep it.
		private static string pair(int first, int second)
		{
			// E.g. pair(5, 0) gives "5" and pair(5, 3) gives "5/3".
			return second == 0 ? first.ToString() : first + "/" + second;
		}

		private void comboBoxPaperStandard_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.comboBoxKaiFu.Items.Clear();
			// Cleared with the 开幅 list so no size from the old standard stays selectable; the
			// length and width boxes keep their values.
			this.comboBoxPaperSize.Items.Clear();
			// Text rather than the selected item is used, since the combo is editable and a typed
			// standard works too.
			ArrayList kaiFu = this.paperData.GetKaiFuList(this.comboBoxPaperStandard.Text);
			if (kaiFu != null) this.comboBoxKaiFu.Items.AddRange(kaiFu.ToArray());
		}

		private void comboBoxKaiFu_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.comboBoxPaperSize.Items.Clear();
			DataRow row = this.paperData.FindDetail(this.comboBoxPaperStandard.Text, this.comboBoxKaiFu.Text);
			if (row == null) return;
			// Only 规格1 to 规格5 are read, and only text that IsPaperSize takes as two whole numbers
			// goes in, so empty columns are skipped.
			for (int i = 1; i < 6; i++)
				if (PaperData.IsPaperSize(row["规格" + i].ToString()) != null) this.comboBoxPaperSize.Items.Add(row["规格" + i].ToString());
		}

		private void comboBoxPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			int[] paperSize = PaperData.IsPaperSize(this.comboBoxPaperSize.Text);
			if (paperSize == null) return;
			// From "787 * 1092" the first number, 787, goes to length and 1092 to width.
			this.textBoxPaperLength.Text = paperSize[0].ToString();
			this.textBoxPaperWidth.Text = paperSize[1].ToString();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			PBResults results = this.lastResults;
			// Company, product, remark and standard are read at save time, so edits made after
			// Calculate are saved too.
			results.CompanyName = this.textBoxCompany.Text.Trim();
			results.ProductName = this.textBoxProduct.Text.Trim();
			results.Remark = this.textBoxRemark.Text.Trim();
			results.PaperStandard = this.comboBoxPaperStandard.Text.Trim();
			results.PBDate = DateTime.Now;
			this.cpb.saveToDB(results);
			// Reloaded so the list shows the new row with its ID.
			loadRecords();
		}

		private void loadRecords()
		{
			this.listBoxRecords.Items.Clear();
			this.recordIds.Clear();
			// IDs come back in records[0] and product names in records[1], matched by index.
			ArrayList[] records = this.cpb.openAllRecords("productName", "");
			// With nothing returned, the list stays empty.
			if (records == null) return;
			for (int i = 0; i < records[0].Count; i++)
			{
				this.recordIds.Add(records[0][i]);
				// Each item reads "ID  product", e.g. "1  彩盒".
				this.listBoxRecords.Items.Add(records[0][i] + "  " + records[1][i]);
			}
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			if (this.listBoxRecords.SelectedIndex < 0) return;
			// The stored ID is converted, since the database can hand it back as a long.
			PBResults r = this.cpb.openFromDB(Convert.ToInt32(this.recordIds[this.listBoxRecords.SelectedIndex]));
			int plane = Array.IndexOf(planeSorts, r.BoxSort);
			// A saved 矩形拼法 style opens as its base style with the tick set, e.g. DingZiPlane
			// becomes DingZi with 矩形拼法 ticked.
			this.BoxSort = plane >= 0 ? stylesWithPlane[plane] : r.BoxSort;
			// Runs before the texts are filled, so the boxes this style reads are enabled when
			// layOut reads them.
			SetPBMainUI(this.BoxSort, true);
			this.checkBoxPlane.Checked = plane >= 0;
			int[] sizes = { r.BoxLWH.BoxLength, r.BoxLWH.BoxWidth, r.BoxLWH.BoxHeight, r.BoxBII.BoxBinding, r.BoxBII.BoxInsertTongue, r.BoxBII.BoxInnerTongue, r.BoxBII.BoxBottomHeight };
			for (int i = 0; i < this.sizeBoxes.Length; i++) this.sizeBoxes[i].Text = sizes[i].ToString();
			this.textBoxHDistance.Text = r.Distance.HNumber.ToString();
			this.textBoxVDistance.Text = r.Distance.VNumber.ToString();
			this.textBoxPaperLength.Text = r.PaperSize.HNumber.ToString();
			this.textBoxPaperWidth.Text = r.PaperSize.VNumber.ToString();
			// Counts are cleared so layOut uses the saved sheet, not a fixed count.
			this.textBoxHCount.Text = "";
			this.textBoxVCount.Text = "";
			this.comboBoxPaperStandard.Text = r.PaperStandard;
			this.textBoxCompany.Text = r.CompanyName;
			this.textBoxProduct.Text = r.ProductName;
			this.textBoxRemark.Text = r.Remark;
			openPanelInput();
			// Redraws the saved layout and leaves lastResults ready for another save.
			layOut();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.listBoxRecords.SelectedIndex < 0) return;
			// The condition text is built from the stored ID and passed to deleteFromDB as is.
			this.cpb.deleteFromDB("ID=" + this.recordIds[this.listBoxRecords.SelectedIndex]);
			loadRecords();
		}

		private void menuItemReg_Click(object sender, EventArgs e)
		{
			FormReg formReg = new FormReg();
			// A caption that doesn't start with 退 makes the button close the window, not quit.
			formReg.buttonClose.Text = "关 闭(&C)";
			formReg.ShowDialog(this);
		}
	}
}
