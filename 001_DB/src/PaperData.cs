/*
 * Loads the PaperStandard table from a Jet OLE DB database into a cached DataSet, answers lookups
 * from that copy, edits it in memory and writes the edits back on Save. DALBase supplies a static
 * connection string and one unopened connection per instance, and PaperData fills its DataSet in
 * its constructor. Add, Update and Del change only the DataSet. Nothing reaches the database until
 * Save, and Cancel reverts what is pending. Add and the pair Update/Del each set their own primary
 * key on the shared table before calling Find. CDB is a designer component that holds only its own
 * container.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;


namespace DB
{
	/// <summary>
	/// A designer component that owns an inner container and disposes it with itself; it holds no
	/// data.
	/// </summary>
	public class CDB : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Registering with the supplied container means that container's disposal also disposes
		/// this component.
		/// </summary>
		public CDB(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public CDB()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The inner container is released only on explicit disposal (disposing true), not from a
		/// finalizer path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	#endregion
	}

	
	public abstract class DALBase
	{
		/// <summary>
		/// Both strings are public and static, and connectionString is built once at type
		/// initialization, so a later change to ProviderHead does not alter connectionString; only
		/// connections created after connectionString itself changes use the new value.
		/// </summary>
		public static string ProviderHead = "Provider=Microsoft.JET.OLEDB.4.0;data source=";
		public static string connectionString = ProviderHead + "data\\ysdb.dat";
		
		private OleDbConnection _connection;		
		/// <summary>
		/// Each instance gets its own connection object, left closed; the adapters below open and
		/// close it as needed.
		/// </summary>
		public DALBase()
		{
			_connection = new OleDbConnection(connectionString);		
		}

		protected OleDbConnection OConn
		{
			get
			{
				return _connection;
			}
		}

		/// <summary>
		/// This is protected and DALBase does not implement IDisposable, so only derived classes
		/// can release the connection.
		/// </summary>
		protected void Dispose()
		{
			_connection.Dispose();
		}

		protected int GetMaxID(string key,string table)
		{
			return 0;
		}

		/// <summary>
		/// 判断一个值是否存在于一个ArrayList中
		/// </summary>
		protected bool IsExist( ArrayList rows,string str)
		{
			// A linear scan with string.Equals; the foreach casts each element to string, so a
			// non-string element throws InvalidCastException.
			foreach(string item in rows)
			{
				if(item.Equals(str))return true;
			}

			return false;
		}
	}	

	public class PaperData : DALBase
	{
		/// <summary>
		/// Null when the load failed; most lookups then return null instead of throwing.
		/// </summary>
		private DataSet _paperDataSet;
		public PaperData()
		{
			LoadPaperData();
		}

		public DataSet PaperDataSet
		{
			get
			{
				return _paperDataSet;
			}
		}

		public void LoadPaperData()
		{
			// Clearing first also empties the old DataSet for any caller still holding it from
			// PaperDataSet.
			if( _paperDataSet != null)_paperDataSet.Clear ();
			_paperDataSet = openPaperData();
		}
		

		/// <summary>
		/// Fill opens and closes the connection itself. Rows arrive ordered by 开幅. On any error the
		/// message is shown in a box and null is returned.
		/// </summary>
		private DataSet openPaperData()
		{
			try
			{
				string sql = "SELECT * FROM PaperStandard ORDER BY 开幅";
				OleDbDataAdapter adaData = new OleDbDataAdapter(sql ,OConn );
				DataSet  dsPaper = new DataSet();
				adaData.Fill( dsPaper , "PaperStandard" );
				return  dsPaper;
			}
			catch( Exception e )
			{
				MessageBox.Show( e.Message ,"错误",MessageBoxButtons.OK ,MessageBoxIcon.Hand  );
				return null ;
			}
		}


		/// <summary>
		/// Returns the distinct trimmed 纸张标准 values, sorted on the untrimmed column. For example
		/// rows "A4 ", "A4" and "B5" give [A4, B5]. Returns null when nothing is loaded or on any
		/// exception.
		/// </summary>
		public ArrayList GetPaperStandardList()
		{
			if( _paperDataSet != null )
			{
				ArrayList aryList = new ArrayList();

				try
				{
					DataTable tabPaper = _paperDataSet.Tables["PaperStandard"];
					DataRow[] rows = tabPaper.Select( "" , "纸张标准" );
					foreach( DataRow row in rows )
					{
						string temp = row["纸张标准"].ToString().Trim();
						if(! IsExist(aryList,temp ) )
							aryList.Add( temp  );
					}
					return aryList ;
				}
				catch( Exception )
				{
					return null;
				}
			}
			else
				return null ;
		}

		/// <summary>
		/// Returns every 开幅 value (raw objects, not strings, without removing duplicates) for one
		/// trimmed standard, ordered by 开幅. Quotes are doubled so the filter stays a literal, e.g.
		/// O'K becomes 'O''K'.
		/// </summary>
		public ArrayList  GetKaiFuList( string  paperStandard )
		{
			if( _paperDataSet != null )
			{
				paperStandard = paperStandard.Trim () ;
				ArrayList aryList = new ArrayList();

				try
				{					
					DataTable tabPaper = _paperDataSet.Tables["PaperStandard"];
					DataRow[] rows = tabPaper.Select( "纸张标准='" + paperStandard.Replace( "'" , "''" ) +"'" , "开幅" );
					foreach( DataRow row in rows )
					{
						aryList.Add( row["开幅"] );
					}
					return aryList ;
				}
				catch( Exception )
				{
					return null;
				}
			}
			else
				return null ;
		}

		/// <summary>
		/// Builds a new table of sizes from rows whose 开幅 lies in 0..5, sorted by standard then 开幅.
		/// Each valid slot among 规格1..规格5 yields two rows, one per orientation. If nothing is
		/// loaded, the access throws and the catch returns null.
		/// </summary>
		public DataTable GetAllPaperSize()
		{
			try
			{
				DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
				DataRow[] rows = tabPaperStandard.Select ("开幅>=0 AND 开幅<=5" , "纸张标准,开幅" );

				DataTable tabPaperSize = new DataTable();
				tabPaperSize.Columns.Add( "ID" , typeof( System.Int16 ) );
				tabPaperSize.Columns.Add( "PaperStandard" );
				tabPaperSize.Columns.Add( "KaiFu" , typeof( System.Int32 ) );
				tabPaperSize.Columns.Add( "PaperSize" );
				tabPaperSize.Columns.Add( "PaperLength" , typeof( System.Int32 ) );
				tabPaperSize.Columns.Add( "PaperWidth" , typeof( System.Int32 ) );

				int nID = 1 ;
				DataRow newRow ;
				foreach( DataRow row in rows )
				{
					for( int nIndex = 1 ; nIndex < 6 ; nIndex++ )
					{
						// An empty or DBNull slot becomes "" and IsPaperSize returns null, so the
						// slot is skipped without adding rows.
						int[] paperSize = IsPaperSize( row["规格"+nIndex].ToString() ) ;
						if( paperSize != null )
						{
							newRow = tabPaperSize.NewRow();
							newRow["ID"] = nID ;
							newRow["PaperStandard"] = row["纸张标准"] ;
							newRow["KaiFu"] = row["开幅"] ;
							// For "787 * 1092" this row is ID n with length 787 and width 1092,
							// and the next row is ID n+1 with "1092 * 787", so IDs run
							// consecutively from 1.
							newRow["PaperSize"] = paperSize[0] + " * " + paperSize[1];
							newRow["PaperLength"] = paperSize[0] ;
							newRow["PaperWidth"] = paperSize[1] ;
							tabPaperSize.Rows.Add( newRow ) ;
							nID ++ ;
							
							DataRow secondRow = tabPaperSize.NewRow();
							secondRow["ID"] = nID ;
							secondRow["PaperStandard"] = row["纸张标准"] ;
							secondRow["KaiFu"] = row["开幅"] ;
							secondRow["PaperSize"] = paperSize[1] + " * " + paperSize[0]  ;
							secondRow["PaperLength"] = paperSize[1] ;
							secondRow["PaperWidth"] = paperSize[0] ;							
							tabPaperSize.Rows.Add( secondRow ) ;
							nID ++ ;
						}
					}
				}

				return tabPaperSize ;
			}
			catch( Exception )
			{
				return null ;
			}
		}

		/// <summary>
		/// 判断是否是有效的纸张规格,规格参数必须是"切割边 * 纸张长边"或"A * B"
		/// </summary>
		public static int[] IsPaperSize( string str )
		{
			// Splits at the first '*', trims both sides and parses them with Convert.ToInt32. "
			// 787*1092 " gives [787, 1092]. "787*" and "1*2*3" fail to parse and give null. A null
			// str throws here, outside the try.
			int nFlag = str.IndexOf("*");
			if( nFlag == -1 ) return null;
			else
			{
				string tmp1=str.Substring(0,nFlag).Trim();
				string tmp2=str.Substring(nFlag+1,str.Length-nFlag-1).Trim();
				try
				{
					int[]  paperSize = new int[2];
					paperSize[0] = Convert.ToInt32(tmp1);
					paperSize[1] = Convert.ToInt32(tmp2);
					return paperSize;
				}
				catch(Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Both values are matched as quoted string literals with quotes doubled. Returns the first
		/// matching row, or null when there is no match, no data or any error.
		/// </summary>
		public DataRow  FindDetail(  string paperStandard , string kaifu  )
		{
			if( _paperDataSet != null )
			{
				paperStandard = paperStandard.Trim();
				kaifu = kaifu.Trim();

				try
				{
					DataTable tabPaper = _paperDataSet.Tables["PaperStandard"];
					DataRow[] rows = tabPaper.Select( "纸张标准='" + paperStandard.Replace( "'" , "''" )  +"' AND 开幅='"  + kaifu.Replace( "'" , "''" ) + "'" );
					if( rows.Length != 0 )
						return rows[0];
					return null;
				}
				catch( Exception )
				{
					return null;
				}
			}
			else
				return null;
		}

		/// <summary>
		/// Gives the new row the next 编号 and appends it to the cached table, keeping the (纸张标准, 开幅)
		/// pair unique. Returns the new 编号, or -1 after a message box on a duplicate pair, or -1 on
		/// any other error.
		/// </summary>
		public int Add( DataRow newRow )
		{
			try
			{
				DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
				DataColumn[] cols = new DataColumn[2];
				cols[0]= tabPaperStandard.Columns["纸张标准"];
				cols[1] = tabPaperStandard.Columns["开幅"];
				// Setting this composite key throws if the table already holds a duplicate or null
				// pair; the catch then returns -1.
				tabPaperStandard.PrimaryKey = cols ;
				object[] key = new object[2];
				key[0] = newRow["纸张标准"];
				key[1] = newRow["开幅"] ;
				DataRow findRow = tabPaperStandard.Rows.Find( key );

				if( findRow == null )
				{
					object newID = tabPaperStandard.Compute("Max(编号)","");
					// The new number is one past the current maximum; with a largest 编号 of 12 the
					// new row gets 13, and the first row of an empty table gets 1.
					newID =( newID == DBNull.Value ? 0 : Convert.ToInt32( newID ) ) + 1 ;
					newRow["编号"] = newID ;
					tabPaperStandard.Rows.Add ( newRow );

					return Convert.ToInt32( newID );
				}
				else
				{
					MessageBox.Show( "已经存在 " + key[0] + " 规格的 " + key[1] + " 开幅的数据，，找到此数据修改便可！" , "错误" , MessageBoxButtons.OK , MessageBoxIcon.Information  );
					return -1 ;
				}
			}
			catch( Exception )
			{
				return -1 ;
			}
		}

		/// <summary>
		/// Returns a detached row with the table's schema for the caller to fill before Add. This
		/// has no try, so an unloaded DataSet throws.
		/// </summary>
		public DataRow CreateNewRow()
		{
			DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
			DataRow newRow = tabPaperStandard.NewRow();
			return newRow;
		}

		/// <summary>
		/// Copies every column of updateRow, by index, onto the cached row with the same 编号, so
		/// updateRow needs this table's column layout. Returns 1, or -1 when 编号 is not found (Find
		/// gives null) or any step throws.
		/// </summary>
		public int Update( DataRow updateRow )
		{
			try
			{
				DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
				DataColumn[] cols = new DataColumn[1];
				cols[0]= tabPaperStandard.Columns["编号"];
				// This replaces the composite key that Add sets; each method resets the key it
				// needs before calling Find.
				tabPaperStandard.PrimaryKey = cols ;
				object key = updateRow["编号"] ;
				DataRow editRow = tabPaperStandard.Rows.Find( key );

				// Inside BeginEdit/EndEdit, change events and constraint checks run once at
				// EndEdit instead of after every column.
				editRow.BeginEdit();
				for(int i=0 ; i < tabPaperStandard.Columns.Count ; i++)
					editRow[i] = updateRow[i];
				editRow.EndEdit();

				return 1 ;
			}
			catch( Exception )
			{
				return -1 ;
			}
		}

		/// <summary>
		/// The key is passed as the string form of id. Delete marks a saved row Deleted, but
		/// removes outright a row added since the last accept. A missing id ends in a caught
		/// exception and false.
		/// </summary>
		public bool Del( int id )
		{
			try
			{
				DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
				DataColumn[] cols = new DataColumn[1];
				cols[0]= tabPaperStandard.Columns["编号"];
				tabPaperStandard.PrimaryKey = cols ;
				object key = id.ToString() ;
				DataRow deleteRow = tabPaperStandard.Rows.Find( key );
				deleteRow.Delete () ;

				return true ;
			}
			catch( Exception )
			{
				return false ;
			}
		}

		/// <summary>
		/// Sends pending changes by RowState: Added rows through INSERT, Modified rows through
		/// UPDATE and Deleted rows through DELETE. Rows that succeed are accepted. An error stops
		/// the run and returns false, and rows already sent stay written.
		/// </summary>
		public bool Save()
		{
			string strSQL = "Select * from PaperStandard";
			OleDbDataAdapter adaPaper = new OleDbDataAdapter( strSQL , OConn );

			#region
			// 插入命令
			String InsertCmdText = "INSERT INTO PaperStandard(编号,纸张标准,开幅,规格1,开法1,余边1,规格2,开法2,余边2,规格3,开法3,余边3,规格4,开法4,余边4,规格5,开法5,余边5,备注) VALUES(@编号,@纸张标准,@开幅,@规格1,@开法1,@余边1,@规格2,@开法2,@余边2,@规格3,@开法3,@余边3,@规格4,@开法4,@余边4,@规格5,@开法5,@余边5,@备注)";
			// The insert sends the 编号 that Add gave, so the database keeps the number that the
			// DataSet holds and a later Update or Del finds the row.
			adaPaper.InsertCommand = new OleDbCommand ( InsertCmdText , OConn );
			adaPaper.InsertCommand.Parameters.Add( "@编号" , System.Data.OleDb.OleDbType.Integer , 4 , "编号" );
			adaPaper.InsertCommand.Parameters.Add( "@纸张标准" , System.Data.OleDb.OleDbType.Char , 15 , "纸张标准" );
			adaPaper.InsertCommand.Parameters.Add( "@开幅" , System.Data.OleDb.OleDbType.Char , 15 , "开幅" );
			adaPaper.InsertCommand.Parameters.Add( "@规格1" , System.Data.OleDb.OleDbType.Char , 15 , "规格1" );
			adaPaper.InsertCommand.Parameters.Add( "@开法1" , System.Data.OleDb.OleDbType.Char , 15 , "开法1" );
			adaPaper.InsertCommand.Parameters.Add( "@余边1" , System.Data.OleDb.OleDbType.Char , 15 , "余边1" );
			adaPaper.InsertCommand.Parameters.Add( "@规格2" , System.Data.OleDb.OleDbType.Char , 15 , "规格2" );
			adaPaper.InsertCommand.Parameters.Add( "@开法2" , System.Data.OleDb.OleDbType.Char , 15 , "开法2" );
			adaPaper.InsertCommand.Parameters.Add( "@余边2" , System.Data.OleDb.OleDbType.Char , 15 , "余边2" );
			adaPaper.InsertCommand.Parameters.Add( "@规格3" , System.Data.OleDb.OleDbType.Char , 15 , "规格3" );
			adaPaper.InsertCommand.Parameters.Add( "@开法3" , System.Data.OleDb.OleDbType.Char , 15 , "开法3" );
			adaPaper.InsertCommand.Parameters.Add( "@余边3" , System.Data.OleDb.OleDbType.Char , 15 , "余边3" );
			adaPaper.InsertCommand.Parameters.Add( "@规格4" , System.Data.OleDb.OleDbType.Char , 15 , "规格4" );
			adaPaper.InsertCommand.Parameters.Add( "@开法4" , System.Data.OleDb.OleDbType.Char , 15 , "开法4" );
			adaPaper.InsertCommand.Parameters.Add( "@余边4" , System.Data.OleDb.OleDbType.Char , 15 , "余边4" );
			adaPaper.InsertCommand.Parameters.Add( "@规格5" , System.Data.OleDb.OleDbType.Char , 15 , "规格5" );
			adaPaper.InsertCommand.Parameters.Add( "@开法5" , System.Data.OleDb.OleDbType.Char , 15 , "开法5" );
			adaPaper.InsertCommand.Parameters.Add( "@余边5" , System.Data.OleDb.OleDbType.Char , 15 , "余边5" );
			adaPaper.InsertCommand.Parameters.Add( "@备注" , System.Data.OleDb.OleDbType.VarChar , 200 , "备注" );

			// 更新命令
			String UpdateCmdText="UPDATE PaperStandard SET 纸张标准=@纸张标准,开幅=@开幅,规格1=@规格1,开法1=@开法1,余边1=@余边1,规格2=@规格2,开法2=@开法2,余边2=@余边2,规格3=@规格3,开法3=@开法3,余边3=@余边3,规格4=@规格4,开法4=@开法4,余边4=@余边4,规格5=@规格5,开法5=@开法5,余边5=@余边5,备注=@备注 WHERE 编号=@编号";
			adaPaper.UpdateCommand = new OleDbCommand ( UpdateCmdText , OConn );
			adaPaper.UpdateCommand.Parameters.Add( "@纸张标准" , System.Data.OleDb.OleDbType.Char , 15 , "纸张标准" );
			adaPaper.UpdateCommand.Parameters.Add( "@开幅" , System.Data.OleDb.OleDbType.Char , 15 , "开幅" );
			adaPaper.UpdateCommand.Parameters.Add( "@规格1" , System.Data.OleDb.OleDbType.Char , 15 , "规格1" );
			adaPaper.UpdateCommand.Parameters.Add( "@开法1" , System.Data.OleDb.OleDbType.Char , 15 , "开法1" );
			adaPaper.UpdateCommand.Parameters.Add( "@余边1" , System.Data.OleDb.OleDbType.Char , 15 , "余边1" );
			adaPaper.UpdateCommand.Parameters.Add( "@规格2" , System.Data.OleDb.OleDbType.Char , 15 , "规格2" );
			adaPaper.UpdateCommand.Parameters.Add( "@开法2" , System.Data.OleDb.OleDbType.Char , 15 , "开法2" );
			adaPaper.UpdateCommand.Parameters.Add( "@余边2" , System.Data.OleDb.OleDbType.Char , 15 , "余边2" );
			adaPaper.UpdateCommand.Parameters.Add( "@规格3" , System.Data.OleDb.OleDbType.Char , 15 , "规格3" );
			adaPaper.UpdateCommand.Parameters.Add( "@开法3" , System.Data.OleDb.OleDbType.Char , 15 , "开法3" );
			adaPaper.UpdateCommand.Parameters.Add( "@余边3" , System.Data.OleDb.OleDbType.Char , 15 , "余边3" );
			adaPaper.UpdateCommand.Parameters.Add( "@规格4" , System.Data.OleDb.OleDbType.Char , 15 , "规格4" );
			adaPaper.UpdateCommand.Parameters.Add( "@开法4" , System.Data.OleDb.OleDbType.Char , 15 , "开法4" );
			adaPaper.UpdateCommand.Parameters.Add( "@余边4" , System.Data.OleDb.OleDbType.Char , 15 , "余边4" );
			adaPaper.UpdateCommand.Parameters.Add( "@规格5" , System.Data.OleDb.OleDbType.Char , 15 , "规格5" );
			adaPaper.UpdateCommand.Parameters.Add( "@开法5" , System.Data.OleDb.OleDbType.Char , 15 , "开法5" );
			adaPaper.UpdateCommand.Parameters.Add( "@余边5" , System.Data.OleDb.OleDbType.Char , 15 , "余边5" );
			adaPaper.UpdateCommand.Parameters.Add( "@备注" , System.Data.OleDb.OleDbType.VarChar , 200 , "备注" );
			// OLE DB matches parameters by position, not by name, so @编号 is added last to match
			// its place in the WHERE clause.
			OleDbParameter keyParam = adaPaper.UpdateCommand.Parameters.Add( "@编号" , System.Data.OleDb.OleDbType.Integer , 4 , "编号" );
			// The Original value makes the WHERE clause find the stored row even when 编号 was
			// edited in memory.
			keyParam.SourceVersion = DataRowVersion.Original;

			// 删除命令
			String DeleteCmdText = "DELETE FROM PaperStandard WHERE 编号=@编号";
			adaPaper.DeleteCommand = new OleDbCommand ( DeleteCmdText , OConn );
			keyParam = adaPaper.DeleteCommand.Parameters.Add( "@编号" , System.Data.OleDb.OleDbType.Integer , 4 , "编号" );
			// A deleted row has only an Original version, so reading the Current one would throw.
			keyParam.SourceVersion = DataRowVersion.Original;
			#endregion

			try
			{
				// The adapter opens OConn for the update if it is closed and closes it again
				// afterwards.
				adaPaper.Update( _paperDataSet , "PaperStandard" );
				return true ;
			}
			catch( Exception )
			{
				return false ;
			}
		}

		/// <summary>
		/// Restores every row to its last accepted state, from the load or the last successful
		/// Save. Added rows vanish, deleted rows return and edited rows revert.
		/// </summary>
		public void Cancel()
		{
			DataTable tabPaperStandard = _paperDataSet.Tables["PaperStandard"];
			tabPaperStandard.RejectChanges () ;
		}
	}

}
