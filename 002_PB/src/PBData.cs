/*
 * Maps a PBResults object to and from one row of the PBData table. Saving flattens nested
 * structures into columns: pairs become "H*V" strings, and counts or offsets with a second part
 * become "N/N2". Loading reverses this through splitFromSize. openAllRecords lists one column
 * (optionally with IDs) for selection lists, and deleteFromDB passes a filter straight to
 * deleteCommand. Every read path closes its reader and then the connection in finally, because
 * selectCommand leaves the connection open.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

namespace PB
{
	/// <summary>
	/// 处理纸箱数据存取的本地数据库(Access)类
	/// </summary>
	public class PBData:DBConn
	{
		/// <summary>
		/// Holds the reader currently in use. It is reused across calls and closed in each method's
		/// finally or on success.
		/// </summary>
		private OleDbDataReader myDataReader;

		public PBData()
		{
		}
		
		/// <summary>
		/// 保存数据到数据库
		/// </summary>
		/// <param name="results">纸箱数据</param>
		public void saveToDB( PBResults results )
		{
			ArrayList fields = new ArrayList();
			ArrayList values = new ArrayList();

			fields.Add("companyName");    //CompanyName
			values.Add(results.CompanyName);

			fields.Add("productName");    //ProductName
			values.Add(results.ProductName);

			fields.Add("PBDate");         //PBDate
			values.Add(results.PBDate);

			fields.Add("BoxSort");        //BoxSort
			values.Add((int)results.BoxSort);

			fields.Add("BoxLength");      //BoxLWH.BoxLength
			values.Add(results.BoxLWH.BoxLength);

			fields.Add("BoxWidth");       //BoxLWH.BoxWidth
			values.Add(results.BoxLWH.BoxWidth);

			fields.Add("BoxHeight");      //BoxLWH.BoxHeight
			values.Add(results.BoxLWH.BoxHeight);

			
			fields.Add("Binding");        //BoxBII.BoxBinding
			values.Add(results.BoxBII.BoxBinding);

			fields.Add("InsertTongue");   //BoxBII.BoxInsertTongue
			values.Add(results.BoxBII.BoxInsertTongue);

			fields.Add("InnerTongue");    //BoxBII.BoxInnerTongue
			values.Add(results.BoxBII.BoxInnerTongue);

			fields.Add("BottomHeight");   //BoxBII.BoxBottomHeight
			values.Add(results.BoxBII.BoxBottomHeight);
			
			fields.Add("BoxShapeSize");   //BoxShapeLAW 
			// Size pairs are stored as one text column joined by "*", e.g. HNumber 4 and VNumber 3
			// give "4*3". openFromDB splits on "*" to restore them.
			values.Add(results.BoxShapeLAW.HNumber.ToString()+"*"+ results.BoxShapeLAW.VNumber.ToString());

			fields.Add("PaperStandard");   //PaperStandard
			values.Add(results.PaperStandard);

			fields.Add("PaperSize");     //PaperSize
			values.Add(results.PaperSize.HNumber.ToString()+"*"+ results.PaperSize.VNumber.ToString());

			fields.Add("PBSize");        //UniteLAW
			values.Add(results.UniteLAW.HNumber.ToString()+"*"+ results.UniteLAW.VNumber.ToString());

			fields.Add("HBoxN");         //BoxShapeCount .HBoxN
			// The second count is written only when non-zero: HBoxN 3 with HBoxN2 0 gives "3", and
			// with HBoxN2 2 gives "3/2". splitFromSize reads a missing second part back as 0.
			values.Add(results.BoxShapeCount.HBoxN2==0? results.BoxShapeCount.HBoxN.ToString(): results.BoxShapeCount.HBoxN.ToString() + "/" + results.BoxShapeCount.HBoxN2.ToString());

			fields.Add("VBoxN");        //BoxShapeCount .VBoxN
			values.Add(results.BoxShapeCount.VBoxN2==0? results.BoxShapeCount.VBoxN.ToString(): results.BoxShapeCount.VBoxN.ToString() + "/" + results.BoxShapeCount.VBoxN2.ToString());

			fields.Add("PBCount");       //BoxShapeCount .BoxCount
			values.Add(results.BoxShapeCount.BoxCount);

			fields.Add("HDistance");     //Distance .HNumber
			values.Add(results.Distance.HNumber);

			fields.Add("VDistance");      //Distance .VNumber
			values.Add(results.Distance.VNumber);
			
			fields.Add("HOffset");        //Offset .HOffset
			// Offsets use the same "N" or "N/N2" encoding as the box counts.
			values.Add(results.Offset.HOffset2==0? results.Offset.HOffset.ToString() : results.Offset.HOffset.ToString() +"/"+ results.Offset.HOffset2.ToString());

			fields.Add("VOffset");      //Offset .VOffset
			values.Add(results.Offset.VOffset2==0? results.Offset.VOffset.ToString() : results.Offset.VOffset.ToString() +"/"+ results.Offset.VOffset2.ToString());

			fields.Add("HLeft");        //PaperLeft .HLeft
			values.Add(results.PaperLeft.HLeft);

			fields.Add("VLeft");        //PaperLeft .VLeft
			values.Add(results.PaperLeft.VLeft);

			fields.Add("Remark");       //Remark
			values.Add(results.Remark);

		// kv.Key supplies the column list and kv.Value supplies the values, in the same order. The
		// bool from insertCommand is not used, so a failed save shows only insertCommand's message
		// box.
		KeyValue kv = new KeyValue( fields, values );
		
			insertCommand("PBData", kv.Key, kv.Value);
			
	}


		/// <summary>
		/// 取得所有记录集的某特定个字段串
		/// </summary>
		/// <param name="field">要取得的字段，顺序为 {{返还的对应ID}，{真正要取得的字段串}}</param>
		/// <param name="where">筛选条件，不带where，</param>
		/// <returns>包含两个ArrayList 的数组，第一是ID号，第二是指定字段值</returns>
		public ArrayList[] openAllRecords(string field, string where)
		{
			ArrayList fields = new ArrayList();
			// When the field expression contains DISTINCT, the ID column is left out of the query,
			// so returns[0] stays empty and only returns[1] is filled.
			int sign = field.IndexOf("DISTINCT");
			
			if( sign == -1 )
			{
				fields.Add("ID");   
			}
			
			fields.Add(field);
			ArrayList[] returns = new ArrayList[2];
			returns[0] = new ArrayList();
			returns[1] = new ArrayList();

//处理可能有方法的表达式
			int leftPos = field.IndexOf("(", 0, field.Length);
			int rightPos = field.IndexOf(")", 0, field.Length);
			if( leftPos != -1 )
			{
				field = field.Substring(leftPos+1, rightPos-leftPos-1);
			}

			try
			{
				myDataReader  = selectCommand("PBData", fields, where);
				
				// If selectCommand returned null, this throws, and the catch turns the failure
				// into a null result.
				while (myDataReader.Read())
				{
					if ( sign == -1 )
					{
						returns[0].Add( myDataReader.GetValue( myDataReader.GetOrdinal("ID") ));                 
					}

					// Values are read with GetString, so the listed column is expected to hold
					// text.
					returns[1].Add( myDataReader.GetString( myDataReader.GetOrdinal(field )));
				}

				myDataReader.Close();
				return returns;
			}
			catch ( Exception )
			{
				return null;
			}
			finally
			{
				closeConn();
			}
		}

		/// <summary>
		/// 取得特定索引值的数据集
		/// </summary>
		/// <param name="id">数据集的索引值（主键）</param>
		/// <returns>PBResults</returns>
		public PBResults openFromDB( int id )
		{
			int[] numbers;

			ArrayList fields = new ArrayList();
			fields.Add("*");
			// Builds a filter such as "id=5" for the integer key.
			string where = "id=" + id;
		    
			try
			{
				myDataReader = selectCommand("PBData", fields, where);
				// The result of Read is not checked. When no row matches, the first field access
				// throws and the catch returns a blank PBResults.
				myDataReader.Read();

				PBResults myResults = new PBResults();
				BoxLWH myBoxLWH = new BoxLWH();
				BoxBII myBoxBII = new BoxBII();
				PBSize myPaperSize = new PBSize();
				PBSize myUniteLAW = new PBSize();
				PBSize myBoxShapeLAW = new PBSize();
				PBCount myPBCount = new PBCount();
				PBOffset myOffset =new PBOffset();
				PBLeft myPaperLeft = new PBLeft();
				PBSize myDistance = new PBSize();

				
			    myBoxLWH.BoxLength = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("BoxLength") ));
				myBoxLWH.BoxWidth = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("BoxWidth") ));
				myBoxLWH.BoxHeight = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("BoxHeight") ));

				myBoxBII.BoxBinding = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("Binding") ));
				myBoxBII.BoxInsertTongue = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("InsertTongue") ));
				myBoxBII.BoxInnerTongue = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("InnerTongue") ));
				myBoxBII.BoxBottomHeight = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("BottomHeight") ));
				
				myDistance.HNumber = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("HDistance") ));
				myDistance.VNumber = Convert.ToInt32( myDataReader.GetValue( myDataReader.GetOrdinal("VDistance") ));

				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("HBoxN") ),  "/");
				myPBCount.HBoxN = numbers[0];
				myPBCount.HBoxN2 = numbers[1];

				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("VBoxN") ), "/" );
				myPBCount.VBoxN = numbers[0];
				myPBCount.VBoxN2 = numbers[1];
				
				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("HOffset") ), "/");
				myOffset.HOffset = numbers[0];
				myOffset.HOffset2 = numbers[1];

				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("VOffset") ), "/");
				myOffset.VOffset = numbers[0];
				myOffset.VOffset2 = numbers[1];

				myPaperLeft.HLeft = Convert.ToInt32 (myDataReader.GetString( myDataReader.GetOrdinal("HLeft") ));
				myPaperLeft.VLeft = Convert.ToInt32 (myDataReader.GetString( myDataReader.GetOrdinal("VLeft")) );
				
				myResults.CompanyName = myDataReader.GetString( myDataReader.GetOrdinal("CompanyName") );
				myResults.ProductName = myDataReader.GetString( myDataReader.GetOrdinal("ProductName") );

				myResults.BoxLWH = myBoxLWH;
				myResults.BoxBII = myBoxBII;

				myResults.PaperStandard = myDataReader.GetString( myDataReader.GetOrdinal("PaperStandard") );
				myResults.PBDate = myDataReader.GetDateTime( myDataReader.GetOrdinal("PBDate") );

				myResults.BoxShapeCount = myPBCount;
				myResults.Distance = myDistance;
				myResults.Offset= myOffset;
				myResults.PaperLeft = myPaperLeft;
				
				myResults.Remark = myDataReader.GetString( myDataReader.GetOrdinal("Remark") );

				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("BoxShapeSize") ), "*"  );
				myBoxShapeLAW.HNumber = numbers[0];
				myBoxShapeLAW.VNumber = numbers[1];
				myResults.BoxShapeLAW = myBoxShapeLAW;
				
				numbers = splitFromSize (myDataReader.GetString( myDataReader.GetOrdinal("PaperSize") ), "*" );
				myPaperSize.HNumber = numbers[0];
				myPaperSize.VNumber = numbers[1];
				myResults.PaperSize = myPaperSize;
				
				numbers = splitFromSize ( myDataReader.GetString( myDataReader.GetOrdinal("PBSize") ), "*");
				myUniteLAW.HNumber = numbers[0];
				myUniteLAW.VNumber = numbers[1];
				myResults.UniteLAW = myUniteLAW;

				// BoxSort is saved as the enum's integer value and converted back to the enum
				// here.
				myResults.BoxSort = (BoxSort) Convert.ToInt16( myDataReader.GetString( myDataReader.GetOrdinal("BoxSort")));

				return myResults;
			}
			catch (Exception er)
			{
				MessageBox.Show( "打开错误！因为:\n\n" + er.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
				// Callers receive an empty PBResults rather than null after a failed load.
				return new PBResults();
			}
			finally
			{
				// The null check covers the case where selectCommand failed; the reader is closed
				// before the connection it depends on.
				if ( myDataReader != null )
					myDataReader.Close();
				closeConn();
			}
		}

	/// <summary>
		/// 删除特定的记录集
		/// </summary>
		/// <param name="where">筛选条件</param>
		public void deleteFromDB( string where )
		{
			deleteCommand ("PBData", where);
		}


		/// <summary>
		/// 把拼接数据还原
		/// </summary>
		/// <param name="source">源拼接字串</param>
		/// <param name="sign">分隔符</param>
		/// <returns>包含两个整数的数组</returns>
		private int[] splitFromSize( string source, string sign)
		{
			
			string leftPart, rightPart;
			int pos;
			int[] returns = new int[2];

			// Splits a stored pair: "3/2" with "/" gives [3,2], "4 * 3" with "*" gives [4,3] after
			// trimming, and "5" gives [5,0].
			pos =source.IndexOf(sign.Trim());
			
			if( pos != -1 )
			{
				leftPart = source.Substring( 0, pos ).Trim();
				// Skipping exactly one character after pos matches the single-character separators
				// "/" and "*" used by the callers.
				rightPart = source.Substring( pos+1, source.Length-pos-1 ).Trim();
			}
			else
			{
				// A missing separator means only the first number was stored, so the second
				// defaults to 0, the value saveToDB omits.
				leftPart = source;
				rightPart = "0";
			}
			
			// Non-numeric text makes Convert.ToInt32 throw a FormatException, which reaches
			// openFromDB's catch.
			returns[0] =Convert.ToInt32( leftPart );
			returns[1] =Convert.ToInt32( rightPart );

			return returns;

		}


	}
}
