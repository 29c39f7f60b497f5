/*
 * A thin base class over an OLE DB connection to the local data.pbd database, used by subclasses
 * to run SELECT, INSERT and DELETE statements. Each command method opens a fresh connection
 * through openConn, builds its SQL by plain string concatenation, and reports any OleDbException
 * in a message box before returning null or false. Insert and delete close the connection in
 * finally, while both selectCommand overloads leave it open so the returned reader stays usable.
 * The caller must therefore close the reader and then call closeConn.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;


namespace PB
{
	/// <summary>
	/// 包本地数据库(access)基本操作的类
	/// </summary>
	public class DBConn
	{
		/// <summary>
		/// ProviderHead is declared first, so it is initialized before connectionString.
		/// connectionString is built once at type initialization, so changing ProviderHead
		/// afterwards does not change it; assign connectionString itself to point at another file.
		/// </summary>
		public static string ProviderHead = "Provider=Microsoft.JET.OLEDB.4.0;data source=";

		//放置数据库名
		public static string connectionString = ProviderHead + "\\data.pbd";

		/// <summary>
		/// Replaced by every openConn call and shared by all command methods of the same instance,
		/// so only one command's connection is tracked at a time.
		/// </summary>
		protected OleDbConnection myConnection;

		public DBConn()
		{
		}

		/// <summary>
		/// False when the database can't be opened; the callers then run no command on the
		/// closed connection.
		/// </summary>
		protected bool openConn()
		{
			// A new connection object is created on each call, and the previous one is not closed
			// here, so every successful open must be paired with closeConn.
			myConnection = new OleDbConnection();
			myConnection.ConnectionString = connectionString;
			
			try
			{
				myConnection.Open();
				return true;
			}
			catch(OleDbException er)
			{
				MessageBox.Show( "打开此资料失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}		
		}

		protected void closeConn()
		{
			// The null check lets closeConn run before any openConn has assigned the field.
			if( myConnection != null )
				myConnection.Close();
		}

		protected int getMaxID()
		{
            return 0;
			}

		
		/// <summary>
		/// 取得数据库表的列集
		/// </summary>
		/// <param name="tableName">目标表名</param>
		/// <param name="fields">目标列名列表</param>
		/// <param name="where">筛选字串（不带SQL中Where关键词)</param>
		/// <returns>OleDbDataReader</returns>
		protected OleDbDataReader selectCommand (
			string tableName, 
			ArrayList fields,
			string where )
		{
			string select = "";
			int i;

			// Joins the names with commas, e.g. ["ID","companyName"] becomes "ID,companyName,".
			// The following Remove drops the last comma, which requires at least one field.
			for(i=0; i<fields.Count; i++)
			{	
				select = select + fields[i] + ",";
			}
			select = select.Remove(select.Length - 1, 1); //去斜查最后一个分隔符
			// A null or empty filter adds no WHERE clause, because concatenating a null string
			// contributes nothing, so every row is selected.
			if( where != "" && where != null )
			{
				where = " WHERE " + where;
			}
			
			string selectStr="SELECT " 
				+ select
				+ " FROM "
				+ tableName 
				+ where;
			
			// The connection is not closed on this path because the reader needs it open; the
			// caller closes it.
			if (!openConn()) return null;
			OleDbCommand myCommand = new OleDbCommand(selectStr, myConnection);
			try
			{
				return myCommand.ExecuteReader();
			}
			catch(OleDbException er)
			{
                
				MessageBox.Show( "操作失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}
		}

		/// <summary>
		/// 取得数据库表的列集
		/// </summary>
		/// <param name="selectStr">SQL语句选择字串</param>
		/// <returns>OleDbDataReader</returns>
		protected OleDbDataReader selectCommand ( string selectStr )
		{
			if (!openConn()) return null;
			OleDbCommand myCommand = new OleDbCommand(selectStr, myConnection);
			try
			{
				return myCommand.ExecuteReader();
			}
			catch(OleDbException er)
			{
				MessageBox.Show( "操作失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}
		}
		
		/// <summary>
		/// 执行插入命令
		/// </summary>
		/// <param name="tableName">目标表</param>
		/// <param name="fields">列名列表</param>
		/// <param name="values">值列表</param>
		/// <returns>bool</returns>
		protected bool insertCommand (
			string tableName, 
			ArrayList fields,
			ArrayList values)
		{
			string fieldsList = "";
			int i;

			for(i=0; i<fields.Count; i++)
			{	
				fieldsList = fieldsList + fields[i] + ",";
			}

			fieldsList = fieldsList.Remove(fieldsList.Length - 1, 1); //去斜查最后一个分隔符

			string valsList = "";
			
			for ( i=0; i<values.Count; i++ )
			{
				// One positional "?" per value. OLE DB binds parameters by position, not by the
				// "@p" names, so values must match fields in count and order.
				valsList = valsList + "?" + ",";
			}

			valsList = valsList.Remove(valsList.Length-1, 1);  //去斜查最后一个分隔符

			string insertStr = "INSERT INTO " + tableName + "(" 
				+ fieldsList
				+ ") Values(" 
				+ valsList
				+ ")";
			
			if (!openConn()) return false;
			OleDbCommand myCommand = new OleDbCommand(insertStr, myConnection);

			for ( i=0; i<values.Count; i++ )
			{
				// Every value is sent as its string form, leaving type conversion to the database
				// column.
				myCommand.Parameters.AddWithValue("@p" + i, Convert.ToString(values[i]));
			}

			try
			{
				myCommand.ExecuteNonQuery();
				return true;
			}
			catch(OleDbException er)
			{
				MessageBox.Show( "操作失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			finally
			{
				closeConn();
			}
		}

		/// <summary>
		/// 执行插入命令
		/// </summary>
		/// <param name="insertStr">SQL语句插入字串</param>
		/// <returns>bool</returns>
		protected bool insertCommand ( string insertStr )
		{
			if (!openConn()) return false;
			OleDbCommand myCommand = new OleDbCommand(insertStr, myConnection);

			try
			{
				myCommand.ExecuteNonQuery();
				return true;
			}
			catch(OleDbException er)
			{
				MessageBox.Show( "操作失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			finally
			{
				closeConn();
			}
		}

		/// <summary>
		/// 获取表项
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="fields">要更改的字汇列表</param>
		/// <param name="values">更新值的列表</param>
		/// <param name="where">条件表达式</param>
		/// <returns>bool</returns>
		protected bool updateCommand(
			string tableName, 
			ArrayList fields,
			ArrayList values,
			string where
			)
		{
			openConn();

			closeConn();
			return false;
		}
		

		/// <summary>
		/// 删除表中的某项
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="where">筛选表达式</param>
		/// <returns>bool</returns> 
		protected bool deleteCommand(
			string tableName,
			string where)
		{
			// An empty or null filter produces "DELETE FROM table", which removes every row.
			if( where != "" && where != null )
			{
				where = " WHERE " + where;
			}

			string deleteStr = "DELETE FROM " + tableName + where;

			if (!openConn()) return false;

			OleDbCommand myCommand = new OleDbCommand( deleteStr, myConnection );

			try
			{
				myCommand.ExecuteNonQuery();
				return true;
			}
			catch(OleDbException er)
			{
				MessageBox.Show( "操作失败！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			finally
			{
				closeConn();
			}

			
		}

	}
}
