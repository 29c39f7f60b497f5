/*
 * Registration dialog that shows trial terms, takes a 15-character code and stores it through CReg
 * once it validates. Each handler creates its own CReg without setting FileName_Save, so only the
 * key.ini methods are used. Load hides the entry box if key.ini already holds a valid code; typing
 * enables OK only while Register returns 1; OK saves and returns DialogResult.OK, Quit returns No
 * and Try just closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reg
{
	public class FormReg :System.Windows.Forms.Form
	{
		private  System.Windows.Forms.TextBox textBoxRegCode;
		public  System.Windows.Forms.Button buttonClose;
		private  System.Windows.Forms.GroupBox groupBoxReg;
		private  System.Windows.Forms.Panel panel1;
		private  System.Windows.Forms.Label label1;
		private  System.Windows.Forms.Label Label2;
		private  System.Windows.Forms.Label label3;
		private  System.Windows.Forms.Label label4;
		private  System.Windows.Forms.Label label5;
		private  System.Windows.Forms.Label label6;
		private  System.Windows.Forms.Label label7;
		private  System.Windows.Forms.Label label8;
		private  System.Windows.Forms.Button buttonGenerate;
		private  System.Windows.Forms.Label label9;
		private  System.Windows.Forms.Label labelRegcode;
		private  System.Windows.Forms.Panel panel2;
		public    System.Windows.Forms.Button buttonTry;
		public    System.Windows.Forms.Button buttonReg;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormReg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxRegCode = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBoxReg = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonGenerate = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.labelRegcode = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonTry = new System.Windows.Forms.Button();
			this.buttonReg = new System.Windows.Forms.Button();
			this.groupBoxReg.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxRegCode
			// 
			this.textBoxRegCode.Font = new System.Drawing.Font("宋体", 10.5F);
			this.textBoxRegCode.Location = new System.Drawing.Point(12, 28);
			this.textBoxRegCode.MaxLength = 15;
			this.textBoxRegCode.Name = "textBoxRegCode";
			this.textBoxRegCode.Size = new System.Drawing.Size(332, 23);
			this.textBoxRegCode.TabIndex = 1;
			this.textBoxRegCode.Text = "";
			this.textBoxRegCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRegCode.TextChanged += new System.EventHandler(this.textBoxRegCode_TextChanged);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonClose.Location = new System.Drawing.Point(240, 328);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(72, 24);
			this.buttonClose.TabIndex = 6;
			this.buttonClose.Text = "退 出(&Q)";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// groupBoxReg
			// 
			this.groupBoxReg.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxReg.Controls.Add(this.textBoxRegCode);
			this.groupBoxReg.Location = new System.Drawing.Point(8, 248);
			this.groupBoxReg.Name = "groupBoxReg";
			this.groupBoxReg.Size = new System.Drawing.Size(352, 72);
			this.groupBoxReg.TabIndex = 0;
			this.groupBoxReg.TabStop = false;
			this.groupBoxReg.Text = "输入序列号";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.Label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 232);
			this.panel1.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(248, 200);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(91, 17);
			this.label5.TabIndex = 2;
			this.label5.Text = "程序制作：eltafen";
			// 
			// Label2
			// 
			this.Label2.Location = new System.Drawing.Point(40, 176);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(224, 16);
			this.Label2.TabIndex = 1;
			this.Label2.Text = "联系电话：010-55500100  010-55500101";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "如何获取注册序列号？";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(40, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(224, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "联系E-mail：support@mail.example";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(40, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(224, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "联系QQ：10000000";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "未注册有什么影响？";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(40, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(248, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "在没有注册之前，只能享有30天的使用期。";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(40, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(248, 16);
			this.label8.TabIndex = 1;
			this.label8.Text = "30天使用期之后，您就无法使用此软件。";
			// 
			// buttonGenerate
			// 
			this.buttonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonGenerate.Location = new System.Drawing.Point(128, 224);
			this.buttonGenerate.Name = "buttonGenerate";
			this.buttonGenerate.Size = new System.Drawing.Size(96, 24);
			this.buttonGenerate.TabIndex = 5;
			this.buttonGenerate.Text = "生成序列号";
			this.buttonGenerate.Visible = false;
			this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("宋体", 10.5F);
			this.label9.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label9.Location = new System.Drawing.Point(120, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 19);
			this.label9.TabIndex = 2;
			this.label9.Text = "您已经是注册用户";
			// 
			// labelRegcode
			// 
			this.labelRegcode.AutoSize = true;
			this.labelRegcode.Font = new System.Drawing.Font("宋体", 10.5F);
			this.labelRegcode.ForeColor = System.Drawing.Color.MidnightBlue;
			this.labelRegcode.Location = new System.Drawing.Point(48, 40);
			this.labelRegcode.Name = "labelRegcode";
			this.labelRegcode.Size = new System.Drawing.Size(135, 19);
			this.labelRegcode.TabIndex = 2;
			this.labelRegcode.Text = "您的注册序列号为：";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Controls.Add(this.label9);
			this.panel2.Controls.Add(this.labelRegcode);
			this.panel2.Location = new System.Drawing.Point(8, 248);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(352, 72);
			this.panel2.TabIndex = 3;
			// 
			// buttonTry
			// 
			this.buttonTry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTry.Location = new System.Drawing.Point(152, 328);
			this.buttonTry.Name = "buttonTry";
			this.buttonTry.Size = new System.Drawing.Size(72, 24);
			this.buttonTry.TabIndex = 5;
			this.buttonTry.Text = "试 用(&T)";
			this.buttonTry.Click += new System.EventHandler(this.buttonTry_Click);
			// 
			// buttonReg
			// 
			this.buttonReg.Enabled = false;
			this.buttonReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReg.Location = new System.Drawing.Point(64, 328);
			this.buttonReg.Name = "buttonReg";
			this.buttonReg.Size = new System.Drawing.Size(72, 24);
			this.buttonReg.TabIndex = 7;
			this.buttonReg.Text = "确 定(&O)";
			this.buttonReg.Click += new System.EventHandler(this.buttonReg_Click);
			// 
			// FormReg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(370, 359);
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxReg);
			this.Controls.Add(this.buttonReg);
			this.Controls.Add(this.buttonGenerate);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonTry);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormReg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "注册界面";
			this.Load += new System.EventHandler(this.FormReg_Load);
			this.groupBoxReg.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// The result depends on the button text: a relabelled button closes the form instead
			// of returning No.
			if (buttonClose.Text.StartsWith("退"))
				this.DialogResult =DialogResult.No;
			else
				this.Close();	
		}

		private void buttonReg_Click(object sender, System.EventArgs e)
		{
			//reg success
			CReg regCls=new CReg();
			// OK is only enabled after Register returned 1, so the saved code is already valid;
			// InputRegCode's result is not checked before the success message.
			regCls.InputRegCode(textBoxRegCode.Text.Trim()); 
			MessageBox.Show("注册成功！感谢你的使用.","注册成功",MessageBoxButtons.OK,MessageBoxIcon.Information);							
			this.DialogResult=DialogResult.OK;
			this.Close();

		}

		private void buttonGenerate_Click(object sender, System.EventArgs e)
		{
			string a="";
			Random ra=new Random();
			int i;
			// Next() % 26 + 65 gives a letter 'A'–'Z', so the middle is five uppercase letters.
			for (i=0;i<5;i++)
				a=a+(char)(ra.Next()%26+65);
			
			CReg myreg=new CReg();
			this.textBoxRegCode.Text=myreg.GenerateCode(a);

		}

		private void textBoxRegCode_TextChanged(object sender, System.EventArgs e)
		{
			// Register compares exactly and GenerateCode makes uppercase letters, so typed text is
			// upper-cased; moving SelectionStart keeps the caret at the end after the text is
			// replaced.
			textBoxRegCode.Text =textBoxRegCode.Text.ToUpper();
			textBoxRegCode.SelectionStart =textBoxRegCode.Text.Length;
			CReg newreg=new CReg();
			int test=newreg.Register(textBoxRegCode.Text.Trim());
			if (test==1) 
				buttonReg.Enabled =true;
			else
				buttonReg.Enabled =false;

		}

		private void FormReg_Load(object sender, System.EventArgs e)
		{
			CReg newreg=new CReg();
			if (newreg.IsRegistered())
			{

					// panel2 sits at the same position behind the group box, so hiding the box
					// reveals the registered-user message.
					this.groupBoxReg.Visible=false;
					this.labelRegcode.Text="您的注册序列号为： "+newreg.GetRegCode();				
			}
			
		}

		private void buttonTry_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
