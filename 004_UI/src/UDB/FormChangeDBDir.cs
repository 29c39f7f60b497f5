/*
 * Lets the user pick the folder that holds the database, copies the two data files (ysdb.dat and
 * data.pbd) into it, and saves that folder to config.ini in the current directory. The constructor
 * fills the path box through OpenDBPath, which reads the text between the [DBPath] and [/DBPath]
 * markers that OutputDBPath writes. OK copies the files first and saves the path only if the copy
 * returned 1. Default saves the Data folder without copying. The Import button shows or hides a
 * second row whose folder, when filled, replaces the Data folder as the copy source.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace UI.UDB
{
	public class FormChangeDBDir : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonBroswerDB;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.TextBox textBoxDBFileName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogDB;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelPro;
        private System.Windows.Forms.GroupBox groupBoxDBPath;
        private System.Windows.Forms.TextBox textBoxImportPath;
        private System.Windows.Forms.Button buttonOldPath;
        private System.Windows.Forms.Button buttonImport;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormChangeDBDir()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // Shows the saved folder, or the Data folder when config.ini does not exist; after a
            // read error OpenDBPath shows a message and returns null.
            this.textBoxDBFileName.Text = OpenDBPath();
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
            this.textBoxDBFileName = new System.Windows.Forms.TextBox();
            this.buttonBroswerDB = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.folderBrowserDialogDB = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelPro = new System.Windows.Forms.Label();
            this.groupBoxDBPath = new System.Windows.Forms.GroupBox();
            this.textBoxImportPath = new System.Windows.Forms.TextBox();
            this.buttonOldPath = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.groupBoxDBPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxDBFileName
            // 
            this.textBoxDBFileName.Location = new System.Drawing.Point(112, 28);
            this.textBoxDBFileName.Name = "textBoxDBFileName";
            this.textBoxDBFileName.Size = new System.Drawing.Size(368, 21);
            this.textBoxDBFileName.TabIndex = 0;
            this.textBoxDBFileName.Text = "";
            // 
            // buttonBroswerDB
            // 
            this.buttonBroswerDB.Location = new System.Drawing.Point(12, 24);
            this.buttonBroswerDB.Name = "buttonBroswerDB";
            this.buttonBroswerDB.Size = new System.Drawing.Size(88, 24);
            this.buttonBroswerDB.TabIndex = 1;
            this.buttonBroswerDB.Text = "安装到(&B)";
            this.buttonBroswerDB.Click += new System.EventHandler(this.buttonBroswerDB_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(112, 232);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "确定(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Location = new System.Drawing.Point(200, 232);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(88, 23);
            this.buttonDefault.TabIndex = 4;
            this.buttonDefault.Text = "默认安装(D)";
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(304, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "退 出(&Q)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelPro
            // 
            this.labelPro.Location = new System.Drawing.Point(48, 136);
            this.labelPro.Name = "labelPro";
            this.labelPro.Size = new System.Drawing.Size(416, 88);
            this.labelPro.TabIndex = 6;
            this.labelPro.Text = "如果您第一次安装本程序，请按安装到按钮，在安全的位置安装您的数据库\n这样，当您出现需要重装系统或程序时能保留您以后" +
                "输入的数据\n\n如果您是重装本程序，可以先按导入找到原来安装的数据库文件，再输入\n或选择新的目录位置。原来和新的可以是同一目录";
            // 
            // groupBoxDBPath
            // 
            this.groupBoxDBPath.Controls.Add(this.textBoxDBFileName);
            this.groupBoxDBPath.Controls.Add(this.buttonBroswerDB);
            this.groupBoxDBPath.Controls.Add(this.textBoxImportPath);
            this.groupBoxDBPath.Controls.Add(this.buttonOldPath);
            this.groupBoxDBPath.Location = new System.Drawing.Point(8, 16);
            this.groupBoxDBPath.Name = "groupBoxDBPath";
            this.groupBoxDBPath.Size = new System.Drawing.Size(496, 88);
            this.groupBoxDBPath.TabIndex = 7;
            this.groupBoxDBPath.TabStop = false;
            this.groupBoxDBPath.Text = "选择数据库存放目录路径：";
            // 
            // textBoxImportPath
            // 
            this.textBoxImportPath.Location = new System.Drawing.Point(112, 56);
            this.textBoxImportPath.Name = "textBoxImportPath";
            this.textBoxImportPath.Size = new System.Drawing.Size(368, 21);
            this.textBoxImportPath.TabIndex = 0;
            this.textBoxImportPath.Text = "";
            this.textBoxImportPath.Visible = false;
            // 
            // buttonOldPath
            // 
            this.buttonOldPath.Location = new System.Drawing.Point(12, 56);
            this.buttonOldPath.Name = "buttonOldPath";
            this.buttonOldPath.Size = new System.Drawing.Size(88, 24);
            this.buttonOldPath.TabIndex = 1;
            this.buttonOldPath.Text = "旧的位置(&P)";
            this.buttonOldPath.Visible = false;
            this.buttonOldPath.Click += new System.EventHandler(this.buttonOldPath_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(416, 104);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(88, 24);
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Text = "导 入(&I)";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // FormChangeDBDir
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(514, 263);
            this.ControlBox = false;
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.groupBoxDBPath);
            this.Controls.Add(this.labelPro);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormChangeDBDir";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据库存放目录设置";
            this.groupBoxDBPath.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Replaces the whole of config.ini with three lines: the opening marker, the path and the
        /// closing marker, which is the layout OpenDBPath parses. Returns 1 on success, or 0 after
        /// showing the exception message.
        /// </summary>
        private int OutputDBPath(String dbpath)
        {
            
            String svpath=Environment.CurrentDirectory+"\\config.ini";
            try
            {
                StreamWriter sr = new StreamWriter(svpath);
                sr.WriteLine("[DBPath]");
                sr.WriteLine(dbpath);
                sr.WriteLine("[/DBPath]");
                sr.Close();
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }
        /// <summary>
        /// Returns 1 without copying when the two strings are equal, and -1 when either file is
        /// missing from oldpath. Returns 0 if a copy throws, for example when newpath does not
        /// exist. Otherwise it returns 1 after both files overwrite any copies already in newpath.
        /// The comparison is exact, so "C:\Data" and "c:\data" still copy.
        /// </summary>
        private int CopyDBData(String oldpath,String newpath)
        {
            if (oldpath.Equals(newpath)) return 1;
            if (!File.Exists(oldpath+"\\ysdb.dat")||!File.Exists(oldpath+"\\data.pbd"))
            {
                MessageBox.Show("导入路径中不存在数据资料或存在的数据资料不全", "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            else
            {
                try
                {
                    FileInfo oldfile1 = new FileInfo(oldpath + "\\ysdb.dat");
                    FileInfo oldfile2 = new FileInfo(oldpath+"\\data.pbd");
                    oldfile1.CopyTo(newpath + "\\ysdb.dat",true);
                    oldfile2.CopyTo(newpath + "\\data.pbd",true);
                    return 1;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }

        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            string tpath=this.textBoxDBFileName.Text.Trim();
            // An empty box names no folder: nothing is copied or saved.
            if (tpath=="") return;
            string opath="";
            string npath="";
            // A filled import box is the source; otherwise the Data folder is. For example, with
            // the box set to "D:\DB" and no import path, CurrentDirectory\Data\ysdb.dat is copied
            // to D:\DB\ysdb.dat.
            if(this.textBoxImportPath.Text.Trim()!="")
             { 
                 opath=this.textBoxImportPath.Text.Trim();
                 npath=tpath;
                 if (CopyDBData(opath,npath)!=1) return;
             }
            else
            {
                opath=Environment.CurrentDirectory+"\\Data";
                npath=tpath;
                if (CopyDBData(opath,npath)!=1) return;
            }
              // Reached only after the copy returned 1, so a failed copy leaves config.ini as it
              // was.
              if (OutputDBPath(tpath)!=1) return;
              this.Close();

            
        }

        public  String OpenDBPath()
        {
            string loadpath=Environment.CurrentDirectory+"\\config.ini";
            if (!File.Exists(loadpath)) return Environment.CurrentDirectory+"\\Data";
            try
            {
                StreamReader sr=File.OpenText(loadpath);
                string s=sr.ReadToEnd();
                sr.Close();
                string dbpath;
                // Adding 8 skips the length of "[DBPath]". For "[DBPath]\r\nD:\DB\r\n[/DBPath]",
                // the substring is "\r\nD:\DB\r\n", and Trim reduces it to "D:\DB". If a marker is
                // missing, the substring call gets a bad start or length and throws, which leads
                // to the catch below.
                int pos1=s.IndexOf("[DBPath]")+8;
                int pos2=s.IndexOf("[/DBPath]");
                dbpath=s.Substring(pos1,pos2-pos1);
                return dbpath.Trim();
                
            }
            catch (Exception)
            {
                MessageBox.Show("数据库存放路径加载出错！","出错",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return null;
            }
            
            
        }

        /// <summary>
        /// Writes the Data folder to config.ini without copying any files.
        /// </summary>
        private void buttonDefault_Click(object sender, System.EventArgs e)
        {
            string tpath=Environment.CurrentDirectory+"\\Data";
            if (OutputDBPath(tpath)!=1) return;
            this.Close();
        }

        private void buttonBroswerDB_Click(object sender, System.EventArgs e)
        {
            DialogResult result=this.folderBrowserDialogDB.ShowDialog(this);
            if (result==DialogResult.OK)
                this.textBoxDBFileName.Text=folderBrowserDialogDB.SelectedPath;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Marks the close as a quit, so a caller can tell it apart from OK and Default, which
            // close without setting a result.
            this.DialogResult=DialogResult.No;
            this.Close();
        }

        private void buttonOldPath_Click(object sender, System.EventArgs e)
        {
            DialogResult result=this.folderBrowserDialogDB.ShowDialog(this);
            if (result==DialogResult.OK)
                this.textBoxImportPath.Text=folderBrowserDialogDB.SelectedPath;
        
        }

        private void buttonImport_Click(object sender, System.EventArgs e)
        {
            // The mode is read from the button's own caption, which starts with "导" only in the
            // collapsed state, so changing that caption text changes how the toggle behaves.
            if (this.buttonImport.Text.StartsWith("导"))
            {
                this.textBoxImportPath.Visible=true;
                this.buttonOldPath.Visible=true;
                this.buttonBroswerDB.Text="新的位置(&B)";
                this.buttonImport.Text="撤消导入(&I)";
            }
            else
            {
                // Clearing the import path makes OK go back to the Data folder as the copy source.
                this.textBoxImportPath.Text="";
                this.textBoxImportPath.Visible=false;
                this.buttonBroswerDB.Text="安装到(&B)";
                this.buttonOldPath.Visible=false;
                this.buttonImport.Text="导 入(&I)";
            }
        }
    }
}
