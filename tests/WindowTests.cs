/*
 * Drives the real windows through their controls. Helpers find controls by name at any depth,
 * raise protected handlers by reflection where no public click exists, and open the main window on
 * fresh database copies. The tests cover the picker's highlight and choice, a layout on a standard
 * sheet, turning the sheet, a missing size, saving and reopening a layout, the registration code
 * box and the database folder window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PB;
using Reg;
using UI.UDB;
using UI.UPB;
using Xunit;

public class WindowTests
{
	static T Find<T>(Control parent, string name) where T : Control
	{
		// Searches every level below the parent and takes the first match; with no match the index
		// throws.
		return (T)parent.Controls.Find(name, true)[0];
	}

	// A mouse click on a control that isn't a button.
	static void Click(Control control)
	{
		Raise(control, "OnClick");
	}

	static void Raise(Control control, string handler)
	{
		// The handlers are protected on Control, so reflection reaches them; calling one runs
		// every handler attached to its event.
		typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
	}

	// The main window on copies of the databases, created directly behind the trial check.
	static FormPBMain MainWindow()
	{
		// Copied before constructing, since the constructor already reads the standards and the
		// saved layouts.
		Databases.Copy();
		FormPBMain form = new FormPBMain();
		// Shown so that Visible reports real values, since a child is never visible inside a
		// hidden form.
		form.Show();
		return form;
	}

	static void Type(Control form, params string[] namesAndTexts)
	{
		// Arguments come in name and text pairs.
		for (int i = 0; i < namesAndTexts.Length; i += 2) Find<TextBox>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
	}

	static void TypeJiaoCha(FormPBMain form)
	{
		// Sets the style the way the picker would, without going through it.
		form.BoxSort = BoxSort.JiaoCha;
		form.SetPBMainUI(BoxSort.JiaoCha, true);
		form.openPanelInput();
		Type(form, "textBoxLength", "200", "textBoxWidth", "100", "textBoxHeight", "150", "textBoxBinding", "15",
			"textBoxInsertTongue", "20", "textBoxInnerTongue", "15", "textBoxBottomHeight", "10", "textBoxHDistance", "2", "textBoxVDistance", "2");
	}

	static bool[] Enabled(Control form)
	{
		string[] names = { "Length", "Width", "Height", "Binding", "InsertTongue", "InnerTongue", "BottomHeight" };
		return Array.ConvertAll(names, name => Find<TextBox>(form, "textBox" + name).Enabled);
	}

	[Fact]
	public void APictureOfThePickerSetsTheStyleAndOpensTheInputs()
	{
		using (FormPBMain form = MainWindow())
		{
			Find<Button>(form, "buttonBoxSort").PerformClick();
			PanelBoxSort picker = Find<PanelBoxSort>(form, "PanelBoxSort");
			Assert.True(picker.Visible);
			// Mono raises a leave on the new window that a border change gives the picture under
			// the pointer: the highlight stays until the pointer is off it.
			PictureBox shuangGai = Find<PictureBox>(picker, "pictureBoxShuangGai");
			Cursor.Position = shuangGai.PointToScreen(new Point(60, 45));
			Raise(shuangGai, "OnMouseEnter");
			Raise(shuangGai, "OnMouseLeave");
			Assert.Equal(BorderStyle.None, shuangGai.BorderStyle);
			// The bordered area raises a leave as the pointer moves on inside it, onto a picture.
			Raise(Find<Panel>(picker, "panelBorder"), "OnMouseLeave");
			// A leave from the bordered area while the pointer is still inside keeps the picker
			// open.
			Assert.True(picker.Visible);
			Cursor.Position = new Point(0, 0);
			Raise(shuangGai, "OnMouseLeave");
			Assert.Equal(BorderStyle.FixedSingle, shuangGai.BorderStyle);
			Click(Find<PictureBox>(picker, "pictureBoxJiaoCha"));
			// Clicking a picture sets the style, hides the picker and opens the inputs.
			Assert.Equal(BoxSort.JiaoCha, form.BoxSort);
			Assert.False(picker.Visible);
			Assert.True(Find<Panel>(form, "panelInput").Visible);
			// 交叉型 reads all seven sizes and has no rectangular form.
			Assert.Equal(new[] { true, true, true, true, true, true, true }, Enabled(form));
			Assert.False(Find<CheckBox>(form, "checkBoxPlane").Enabled);

			Click(Find<PictureBox>(picker, "pictureBoxKaiGaiS"));
			Assert.Equal(new[] { true, true, true, false, false, true, false }, Enabled(form));
			Click(Find<PictureBox>(picker, "pictureBoxEllipse"));
			// 圆形 reads only length and width and offers 矩形拼法.
			Assert.Equal(new[] { true, true, false, false, false, false, false }, Enabled(form));
			Assert.True(Find<CheckBox>(form, "checkBoxPlane").Enabled);
		}
	}

	[Fact]
	public void CalculateOnASheetFromTheStandardsShowsWhatCpbGives()
	{
		using (FormPBMain form = MainWindow())
		{
			TypeJiaoCha(form);
			Find<ComboBox>(form, "comboBoxPaperStandard").SelectedItem = "正度";
			Find<ComboBox>(form, "comboBoxKaiFu").SelectedIndex = 0;
			Find<ComboBox>(form, "comboBoxPaperSize").SelectedIndex = 0;
			// The first 开幅 and first size of 正度 give 787 by 1092 in the sheet boxes.
			Assert.Equal("787", Find<TextBox>(form, "textBoxPaperLength").Text);
			Assert.Equal("1092", Find<TextBox>(form, "textBoxPaperWidth").Text);
			Find<Button>(form, "buttonCalculate").PerformClick();

			// The expected figures come from CPB itself on the same inputs, so this checks what
			// the window passes on and shows, not the layout arithmetic.
			PBResults r = new CPB().paintMulti(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15, 10), new PBSize(787, 1092), new PBSize(2, 2), false);
			string shown = Find<TextBox>(form, "textBoxResult").Text;
			Assert.Contains("总数：" + r.BoxShapeCount.BoxCount, shown);
			Assert.Contains("余量：" + r.PaperLeft.HLeft + " * " + r.PaperLeft.VLeft, shown);
			Assert.Contains("拼版尺寸：" + r.UniteLAW.HNumber + " * " + r.UniteLAW.VNumber, shown);
			foreach (object message in r.PBMessages) Assert.Contains((string)message, shown);
			// With a given sheet, the bitmap takes the sheet's size.
			Assert.Equal(new System.Drawing.Size(787, 1092), Find<PictureBox>(form, "pictureBoxCanvas").Image.Size);
			Assert.True(form.changeDirection.Visible);
		}
	}

	[Fact]
	public void ChangeDirectionTurnsTheSheetAndLaysOutAgain()
	{
		using (FormPBMain form = MainWindow())
		{
			TypeJiaoCha(form);
			Type(form, "textBoxPaperLength", "787", "textBoxPaperWidth", "1092");
			Find<Button>(form, "buttonCalculate").PerformClick();
			// DirectionState is static and may carry over from another test, so the flip is
			// checked against its value here.
			int state = ChangeDirection.DirectionState;
			Click(Find<PictureBox>(form.changeDirection, "pictureBox"));
			Assert.Equal(1 - state, ChangeDirection.DirectionState);
			Assert.Equal("1092", Find<TextBox>(form, "textBoxPaperLength").Text);
			// The result shows the sheet with its sides swapped.
			Assert.Contains("纸张：1092 * 787", Find<TextBox>(form, "textBoxResult").Text);
		}
	}

	[Fact]
	public void MissingSizeIsNamedAndNothingIsLaidOut()
	{
		using (FormPBMain form = MainWindow())
		{
			TypeJiaoCha(form);
			Type(form, "textBoxHeight", "");
			Find<Button>(form, "buttonCalculate").PerformClick();
			// 交叉型 needs 高, so the empty box stops layOut before any bitmap is made.
			Assert.Equal("请在“高”中输入整数。", Find<TextBox>(form, "textBoxResult").Text);
			Assert.Null(Find<PictureBox>(form, "pictureBoxCanvas").Image);
		}
	}

	[Fact]
	public void LayoutsAreSavedOpenedAndDeletedThroughTheWindow()
	{
		using (FormPBMain form = MainWindow())
		{
			form.BoxSort = BoxSort.DingZi;
			form.SetPBMainUI(BoxSort.DingZi, true);
			form.openPanelInput();
			// With DingZi the tick lays out DingZiPlane.
			Find<CheckBox>(form, "checkBoxPlane").Checked = true;
			Type(form, "textBoxLength", "100", "textBoxWidth", "50", "textBoxHeight", "40", "textBoxBinding", "10", "textBoxInsertTongue", "15",
				"textBoxInnerTongue", "10", "textBoxPaperLength", "1092", "textBoxPaperWidth", "787", "textBoxCompany", "印刷厂", "textBoxProduct", "彩盒");
			Find<Button>(form, "buttonCalculate").PerformClick();
			string laidOut = Find<TextBox>(form, "textBoxResult").Text;
			Find<Button>(form, "buttonSave").PerformClick();
			ListBox records = Find<ListBox>(form, "listBoxRecords");
			Assert.Equal(new object[] { "1  彩盒" }, new System.Collections.ArrayList(records.Items).ToArray());

			// Another style and cleared boxes make sure everything Open shows comes from the
			// record.
			form.BoxSort = BoxSort.Plane;
			form.SetPBMainUI(BoxSort.Plane, true);
			Find<CheckBox>(form, "checkBoxPlane").Checked = false;
			Type(form, "textBoxLength", "", "textBoxCompany", "");
			records.SelectedIndex = 0;
			Find<Button>(form, "buttonOpen").PerformClick();
			Assert.Equal(BoxSort.DingZi, form.BoxSort);
			Assert.True(Find<CheckBox>(form, "checkBoxPlane").Checked);
			Assert.Equal("100", Find<TextBox>(form, "textBoxLength").Text);
			Assert.Equal("印刷厂", Find<TextBox>(form, "textBoxCompany").Text);
			// Reopening lays out again and shows the same text as the first layout.
			Assert.Equal(laidOut, Find<TextBox>(form, "textBoxResult").Text);

			records.SelectedIndex = 0;
			Find<Button>(form, "buttonDelete").PerformClick();
			Assert.Empty(records.Items);
		}
	}

	[Fact]
	public void RegistrationKeepsConfirmDisabledForAWrongCode()
	{
		using (FormReg form = new FormReg())
		{
			TextBox code = Find<TextBox>(form, "textBoxRegCode");
			code.Text = "abcdeFGHIJklmno";
			Assert.Equal("ABCDEFGHIJKLMNO", code.Text);
			// The box shows capitals, and a code that doesn't check out leaves the confirm button
			// disabled.
			Assert.False(form.buttonReg.Enabled);
		}
	}

	[Fact]
	public void DatabaseFolderImportsTheFilesAndWritesConfig()
	{
		string old = Databases.Copy();
		string saved = Environment.CurrentDirectory;
		string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		string target = work + "-db";
		Directory.CreateDirectory(work);
		Directory.CreateDirectory(target);
		Environment.CurrentDirectory = work;
		try
		{
			FormChangeDBDir form = new FormChangeDBDir();
			// With no config.ini in the working directory, the folder defaults to Data under it.
			Assert.Equal(work + "\\Data", form.OpenDBPath());
			form.Show();
			Find<Button>(form, "buttonImport").PerformClick();
			Find<TextBox>(form, "textBoxImportPath").Text = old;
			// An empty folder box copies and saves nothing.
			Find<TextBox>(form, "textBoxDBFileName").Text = "";
			Find<Button>(form, "buttonOK").PerformClick();
			Assert.True(form.Visible);
			// An empty target keeps the window open and writes no config.ini.
			Assert.False(File.Exists(Path.Combine(work, "config.ini")));
			Find<TextBox>(form, "textBoxDBFileName").Text = target;
			Find<Button>(form, "buttonOK").PerformClick();
			// OK copies both database files from the import folder into the target and writes
			// config.ini, which a new window then reads back.
			Assert.True(File.Exists(Path.Combine(target, "ysdb.dat")) && File.Exists(Path.Combine(target, "data.pbd")));
			Assert.Equal(target, new FormChangeDBDir().OpenDBPath());
		}
		finally
		{
			// Restored even when an assertion fails, since other code reads files from the working
			// directory.
			Environment.CurrentDirectory = saved;
		}
	}
}
