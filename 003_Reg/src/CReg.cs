/*
 * Tracks a trial period and checks 15-character registration codes. ShareDate loads or creates a
 * save file holding the first and last run times, rejects a clock that moved backward, stamps the
 * new last time and returns the days left. The save text is wrapped in FirstTime/LastTime tags and
 * stored by Encrypt2 as binary digit groups, which Decrypt2 and Input reverse. Registration codes
 * live in key.ini, and Register rebuilds a code from its middle five characters with GenerateCode
 * and compares. FileName_Save must be set before ShareDate, Input, Output or IsExist, since they
 * all read filename_save.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Reg
{
	public class CReg : System.ComponentModel.Component
	{
		
		/// <summary>
		/// Full path of the trial save file, filled only by the FileName_Save setter; null until
		/// then.
		/// </summary>
		private string filename_save;
		private DateTime _firsttime;
		private DateTime _lasttime;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CReg(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public CReg()
		{
			///
			/// This call is required by the Windows.Forms Component Designer.
			///
			InitializeComponent();
		}
		#region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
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
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		
		//Save Information's FileName in System
		public string FileName_Save
		{
			get
			{
				return	this.filename_save;
			}
			set
			{
				// Callers pass a bare file name; the system directory and a backslash are
				// prepended, so "edal.dll" becomes SystemDirectory\edal.dll.
				string filepath=System.Environment.SystemDirectory+@"\";
				this.filename_save=filepath+value;
			}
		}

		//Get APPFilePath
		public string FileName_App
		{
			get
			{
				// Read on every call, so key.ini follows the working directory current at that
				// moment.
				string filepath=System.Environment.CurrentDirectory+@"\";
				return filepath ;
				
			}
		}

		//key.ini path
		public string FileName_Key
		{
			get
			{
				string filepath = FileName_App + "key.ini";
				return filepath ;
				
			}
		}

		public  DateTime FirstTime
		{
			get
			{
				return this._firsttime;
			}
			set 
			{
				this._firsttime=value;
			}
		}

		public  DateTime LastTime
		{
			get
			{
				return this._lasttime;
			}
			set
			{
				this._lasttime=value;
			}
		}
		//This method is used for Trial , Input firstday and lastday from a file
		//, then return how many days to use the software.
		public int ShareDate(int maxDays)
		{
			// First run: first and last times both start at now and are written at once; -2 if
			// that write fails.
			if (!File.Exists(filename_save))
			{
				//no file for save
				this._firsttime = DateTime.Now;
				this._lasttime = this._firsttime;
				if (!Output()) return -2;
			}
			else
			{
				// -2 when the save file cannot be read, decoded or parsed.
				if (!Input()) return -2;
			}
			TimeSpan dt;
			DateTime currenttime=DateTime.Now;
			dt = currenttime - this._firsttime;
			// Returns -1 when now is before the stored last run, or at least one whole day before
			// the first run, because TimeSpan.Days truncates toward zero.
			if (currenttime < this._lasttime || dt.Days <0 ) return -1;
			else
			{
				this._lasttime = DateTime.Now;
				// The result of this write is not checked; the day count is returned either way.
				Output();
				// With maxDays 30 and a first run 12 days 5 hours ago, dt.Days is 12 and 18 is
				// returned; on day 30 it returns 0; at 31 days the -1 becomes -3, keeping it apart
				// from the clock code -1.
				int restDays = maxDays - dt.Days;
				if (restDays < 0) restDays = -3;
				return restDays;
			}			
		}

		//Input Time information from File
		public bool Input()
		{
			try 
			{
				//read encrypted string from file
				StreamReader objStreamReader = File.OpenText(filename_save);
				String inputstr=objStreamReader.ReadToEnd(); 
				inputstr=Decrypt2(inputstr);
				// The +11 and +10 below are the lengths of "<FirstTime>" and "<LastTime>", moving
				// each start past its opening tag; missing tags or bad dates throw and are
				// reported as false.
				int posbegin=inputstr.IndexOf("<FirstTime>",0,inputstr.Length);          
				posbegin = posbegin+11;
				int posend=inputstr.IndexOf("</FirstTime>",0,inputstr.Length);
				int posbegin2=inputstr.IndexOf("<LastTime>",0,inputstr.Length);          
				posbegin2 = posbegin2+10; 
				int posend2=inputstr.IndexOf("</LastTime>",0,inputstr.Length);

				// Parsed with the current culture, the same one DateTime.ToString used in Output,
				// so the file reads back only under a matching date format.
				this._firsttime=Convert.ToDateTime(inputstr.Substring(posbegin,posend-posbegin));
				this._lasttime=Convert.ToDateTime(inputstr.Substring(posbegin2,posend2-posbegin2));
				objStreamReader.Close();
				return true;
			}
			catch (Exception e) 
			{
				string errmsg=e.Message;
				return false;
			}
		}
		//Output Information to File
		public bool Output()
		{
			StreamWriter objStreamWriter;
			string outputstr;
			try 
			{
				//write encrypted string to file
				objStreamWriter = File.CreateText(filename_save);
				// The default DateTime.ToString keeps whole seconds only, so stored times lose
				// their fraction.
				outputstr="<FirstTime>"+this._firsttime.ToString()+"</FirstTime><LastTime>"+this._lasttime.ToString()+"</LastTime>";
				outputstr=Encrypt2(outputstr);
				objStreamWriter.Write(outputstr);
				objStreamWriter.Close();
				return true;
			}
			catch (Exception e) 
			{
				String errmsg=e.Message;
				return false;
			}
		}
		
		//Delete the File of saving informaton
		public void Del_filesys()
		{
			try {
				// Points filename_save at a fixed name under the system directory before deleting,
				// and leaves it pointing there for later calls.
				FileName_Save ="edal.dll";
				File.Delete(filename_save);
			}
			catch (System.Exception e){
				throw e;
			}

		}
		
		public bool IsExist()
		{
			if(File.Exists(filename_save))
				return true;
			else
				return false;
		}

		//IsRegistered
		public bool IsRegistered()
		{
			string regcode;
			regcode =GetRegCode();
			// GetRegCode gives null when key.ini is absent or unreadable.
			if (regcode !="" && regcode !=null)
			{
			int result=Register(regcode);

				if (result==1)
				{
					return true;
				}
			}
			return false;


		}
		
		//Register
		public int Register(string regCode)
		{
			// A code is five head letters, five middle characters and five tail letters; only the
			// middle five (index 5) are used to regenerate the whole code, which must match
			// exactly, case included.
			string corpCode;
			string testCode;
			//regCode length must be 15
			if (regCode.Length!=15) return 0;
			//get corpcode
			corpCode=regCode.Substring(5,5);
			//generatecode according to corpcode
			testCode=GenerateCode(corpCode);
			//comare regCode and testCode
			if (testCode.Equals(regCode)) return 1;
			else return 0;
		}
		
		//GenerateCode Reg Code
		public string GenerateCode(string source)
		{
			// Needs at least five characters in source, or Substring throws.
			string head="";
			string tail="";
			string mid;
			//让原始字符串去掉首尾的空格
			mid=source.Trim();
			int[] mid_int=new int[5];
			//将字符串变成array
			int j;
			for (j=0;j<5;j++)
				mid_int[j]=Convert.ToChar(source.Substring(j,1));
			
			int[] head_int=new int[5];
			// For uppercase letters (codes 65–90) the largest product, 90^4 = 65,610,000, fits in
			// an int.
			head_int[0]=(mid_int[0]+mid_int[1]+mid_int[2]+mid_int[3]+mid_int[4])%150;
			head_int[1]=(mid_int[0]*mid_int[1]*mid_int[2]*mid_int[3]+mid_int[4])%100;
			head_int[2]=(mid_int[0]+mid_int[1]*mid_int[2]+mid_int[3]*mid_int[4])%30;
			head_int[3]=(mid_int[0]*mid_int[1]+mid_int[2]*mid_int[3]+mid_int[4])%63;
			head_int[4]=(mid_int[0]+mid_int[1]+mid_int[2]*mid_int[3]*mid_int[4])%91;
			int[] tail_int=new int[5];
			tail_int[0]=(mid_int[0]+mid_int[1]+mid_int[2]+mid_int[3]*mid_int[4])%88;
			tail_int[1]=(mid_int[0]*mid_int[1]*mid_int[2]+mid_int[3]*mid_int[4])%266;
			tail_int[2]=(mid_int[0]+mid_int[1]*mid_int[2]+mid_int[3]*mid_int[4])%38;
			tail_int[3]=(mid_int[0]*mid_int[1]+mid_int[2]*mid_int[3]+mid_int[4])%96;
			tail_int[4]=(mid_int[0]+mid_int[1]+mid_int[2]*mid_int[3]+mid_int[4])%242;
			//变成字符串
			for (int i=0;i<=4;i++)
			{
				// Values outside 65–90 are folded into 'A'–'Z'; for "AAAAA", head_int[0] = 325 %
				// 150 = 25, and 25 % 26 + 65 = 90 gives 'Z'.
				if (head_int[i]<65 || head_int[i]>90) 
					head_int[i]=head_int[i]%26+65;
				head+=((char)head_int[i]).ToString();

				if (tail_int[i]<65 || tail_int[i]>90) 
					tail_int[i]=tail_int[i]%26+65;
				tail+=((char)tail_int[i]).ToString();

			}
			return head+mid+tail;
		}
		

		/// <summary>
		/// Overwrites key.ini with the trimmed code, returning 1 on success and 0 on any exception;
		/// it does not check the code, which callers do with Register.
		/// </summary>
		public int InputRegCode(string outputstr)
		{
			try 
			{
				StreamWriter objStreamWriter = File.CreateText(FileName_Key);
				outputstr =outputstr.Trim();
				objStreamWriter.Write(outputstr);
				objStreamWriter.Close();
				return 1;
			}
			catch (Exception e) 
			{
				string message=e.Message;
				return 0;
			}

		}
		public string GetRegCode()
		{
			try
			{
				if (!File.Exists(FileName_Key))
					return null;
				else
				{
					StreamReader objStreamReader = File.OpenText(FileName_Key);
					// Only the first line counts; an empty file makes ReadLine return null.
					String inputstr = objStreamReader.ReadLine();
					objStreamReader.Close();
					return inputstr;
				}
			}
			catch (Exception e) 
			{
				string message=e.Message;
				return null;
			}
		}
		/// <summary>
		/// Returns the input with surrounding whitespace removed and nothing else changed.
		/// </summary>
		private string  Encrypt(string username)
		{
			username = username.Trim();

			string outputstr=username;
			return outputstr;
		}
		/// <summary>
		/// Returns the input with surrounding whitespace removed and nothing else changed.
		/// </summary>
		private string  Decrypt(string regcode)
		{
			regcode = regcode.Trim();

			string outputstr=regcode;
			return outputstr;
		}

		
		//编码、解码算法2
		private string Encrypt2(string source)
		{
			// Each character code plus 3 becomes an 8-digit binary group, e.g. 'A' (65) → 68 →
			// "01000100"; a code above 252 yields more than 8 digits, which Decrypt2's fixed
			// 8-digit split does not read back.
			source =source.Trim();
			int len=source.Length;
			char[] source_char=new char[len];
			int i;
			for (i=0;i<len;i++)
				source_char[i]=Convert.ToChar(source.Substring(i,1));

			int[] neworder=new int[len];
			string[] newstr2=new string[len];
			int j;
			for (j=0;j<len;j++)
			{
				neworder[j]=source_char[j]+3;
				newstr2[j]=D2B(neworder[j]);
			}

			string finalstr="";
			for (int k=0;k<len;k++)
				finalstr +=newstr2[k].ToString();
		   
			return finalstr;
		}
		
		private string Decrypt2(string encryptcode)
		{
			string output="";
			encryptcode=encryptcode.Trim();
			// Digits left over when the length is not a multiple of 8 are dropped.
			int len=encryptcode.Length/8;
			string[] str=new string[len];
			int i;

			for (i=0;i<len;i++)
				str[i]=encryptcode.Substring(i*8,8);

			int[] neworder=new int[len];
			char[] newstr=new char[len];
			for (int j=0;j<len;j++)
			{
				neworder[j]=B2D(str[j])-3;
				newstr[j]=(char)neworder[j];
			}
			for (int k=0;k<len;k++)
				output =output+newstr[k];

			return output;
			
		}
		/// <summary>
		/// Reads the digits most significant first, weighting position j by 2^(len-j-1): "01000100"
		/// gives 64 + 4 = 68; a non-digit character makes Convert.ToInt16 throw.
		/// </summary>
		public int B2D(string bin)
		{
			int output=0;
			bin=bin.Trim();
			int len=bin.Length;
			int[] a=new int[len];
			for (int i=0;i<len;i++)
				a[i]=Convert.ToInt16(bin.Substring(i,1));
			for (int j=len-1;j>=0;j--)
				output +=(int)(a[j]*Math.Pow(2,len-j-1));
			return output;

		}
		/// <summary>
		/// Pads to at least 8 digits with leading zeros; longer results are left as they are.
		/// </summary>
		private string D2B(int dec)
		{
			string bin;
			//C#提供了将数转换为任意进制的方法
			bin=Convert.ToString(dec,2);
			//不足8位，则在前面补0
			for (int i=bin.Length;i<8;i++) bin="0"+bin;
			return bin;
		}
	}

}
