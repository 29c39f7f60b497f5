/*
 * Checks the trial or registration, then fixes where the databases live, then runs the main
 * window. An unregistered copy sees the registration window and stops on No, or when the trial is
 * over and registering failed. The folder window is only shown when config.ini is missing from the
 * working directory. Both connection strings are then pointed at the two files in the chosen
 * folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Reg;
using UI.UDB;
using UI.UPB;

namespace UI
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			// 试用与注册检查
			CReg reg = new CReg();
			if (!reg.IsRegistered())
			{
				reg.FileName_Save = "edal.dll";
				int restDays = reg.ShareDate(30);
				FormReg formReg = new FormReg();
				// Clock turned back, file error or the 30 days over: no more trial.
				if (restDays < 0) formReg.buttonTry.Enabled = false;
				if (formReg.ShowDialog() == DialogResult.No) return;
				// Past the trial, the program only goes on if registering in the window succeeded.
				if (restDays < 0 && !reg.IsRegistered()) return;
			}

			// 数据库存放目录
			FormChangeDBDir formDBDir = new FormChangeDBDir();
			if (!File.Exists(Environment.CurrentDirectory + "\\config.ini") && formDBDir.ShowDialog() == DialogResult.No) return;
			// The path is read even when the folder window was skipped, so config.ini alone then
			// decides where the databases are.
			string dbPath = formDBDir.OpenDBPath();
			DB.DALBase.connectionString = DB.DALBase.ProviderHead + dbPath + "\\ysdb.dat";
			PB.DBConn.connectionString = PB.DBConn.ProviderHead + dbPath + "\\data.pbd";

			Application.Run(new FormPBMain());
		}
	}
}
