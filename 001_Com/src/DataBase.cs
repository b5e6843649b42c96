using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Configuration;



namespace Com
{
	/// <summary>
	/// DataBase connection and operation class.
	/// </summary>
	public class DataBase
	{
	 
		private string m_Cfg = null;
	 public string Connection = null;

	
		
		public DataBase()
		{

			// The "confing" setting must be a file path relative to the application root. It is
			// appended straight after the physical path. Both fields get the same string, and
			// subclasses copy Connection.
			m_Cfg = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Request.PhysicalApplicationPath +ConfigurationSettings.AppSettings["confing"];
   Connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Request.PhysicalApplicationPath +ConfigurationSettings.AppSettings["confing"];
			// check if DSN is set
			if (ConfigurationSettings.AppSettings["confing"] == null)
				throw new Exception("Error-> DSN not set in Config.web");
		}

	
		/// <summary>
		/// Determines the number of rows in a database table
		/// </summary>
		/// <param name="countCmd">Count command text</param>
		/// <returns>Number of rows</returns>
		/// <remarks>Throws exception if counting fails</remarks>
		public int RecordCount(string countCmd)
		{
			int iRecs=0;
			OleDbConnection conn = new OleDbConnection(m_Cfg);

			OleDbCommand cmd = new OleDbCommand(countCmd, conn);

			try
			{
				cmd.Connection.Open();
				// The cast only works when the scalar is a boxed Int32. Any other numeric type
				// throws InvalidCastException, and a null result throws NullReferenceException.
				// Both are wrapped below.
				iRecs = (int)cmd.ExecuteScalar();

			}
			catch(Exception ex)
			{
				// The wrapped message carries ex.ToString(), so the inner stack trace becomes part
				// of the text.
				throw new Exception("Error in CInfo:RecordCount()-> " + ex.ToString());

			}
			finally
			{
				cmd.Dispose();
				conn.Close();
				conn.Dispose();
			}

			return iRecs;
		}

		/// <summary>
		/// Execute insert,update and delete sql command.
		/// </summary>
		/// <returns>True when successfully execute</returns>
		public bool SqlFunction(string sqlStr)
		{

			OleDbConnection conn = new OleDbConnection(m_Cfg);

			OleDbCommand cmd = new OleDbCommand(sqlStr, conn);

			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();				
				
			}
			catch(Exception ex)
			{
				throw new Exception("查询时发生了一个错误-> " + ex.ToString());
			}
			finally
			{
				cmd.Dispose();
				conn.Close();
				conn.Dispose();
			}
			// Always true. Failures surface only as exceptions.
			return true;

		}

		/// <summary>
		/// Get database user fields in an OleDbDataReader object
		/// </summary>
		/// <param name="selectCmd">Sql command text</param>
		/// <returns>reader object containing user fields</returns>
		public OleDbDataReader GetDataReader(string selectCmd)
		{

			OleDbConnection conn = new OleDbConnection(m_Cfg);
			OleDbCommand cmd = new OleDbCommand(selectCmd, conn);
			try
			{
				cmd.Connection.Open();	
				// The caller owns the reader. Because of CloseConnection, closing the reader is
				// what closes this connection.
				return cmd.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch(Exception ex)
			{
				// No reader was handed out, so the connection has to be closed here.
				conn.Close();
				throw new Exception("Error in CInfo:GetDataReader()-> " + ex.ToString());
			}
		}

		/// <summary>
		/// Get database user fields in a DataSet object
		/// </summary>
		/// <param name="selectCmd">Sql command text</param>
		/// <returns>dataset object containing user fields</returns>
		/// <remarks>Throw exception</remarks>
		public DataSet GetDataSet(string selectCmd, string Table0)
		{
			DataSet ds = null;
			OleDbConnection conn = new OleDbConnection(m_Cfg);

			OleDbDataAdapter ap = new OleDbDataAdapter(selectCmd, conn);

			try
			{
				ds = new DataSet();

				// Fill opens and closes the connection itself. The result table is named after
				// Table0.
				ap.Fill(ds, Table0);


			}
			catch(Exception ex)
			{
				throw new Exception("Error in CInfo:GetDataSet()-> " + ex.ToString());
			}
            finally
			{
				ap.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// Get one page of database user fields in a DataSet object
		/// </summary>
		/// <param name="selectCmd">Sql command text</param>
		/// <returns>dataset object containing user fields</returns>
		/// <remarks>Throw exception</remarks>
		public DataSet GetPageDataSet(string selectCmd, int PageSize, int CurrentPageIndex, string Table0)
		{
			DataSet ds = null;
			OleDbConnection conn = new OleDbConnection(m_Cfg);

			OleDbDataAdapter ap = new OleDbDataAdapter(selectCmd, conn);

			try
			{
				ds = new DataSet();

				// The page index is 1-based and the start record is 0-based. For example, PageSize
				// 10 with CurrentPageIndex 3 skips 20 rows and returns up to 10. An index of 0
				// gives a negative start, which Fill rejects.
				ap.Fill(ds, PageSize*(CurrentPageIndex-1), PageSize, Table0);

			
			}
			catch(Exception ex)
			{
				throw new Exception("Error in CNews:GetDataSet()-> " + ex.ToString());
			}
            finally
			{
				ap.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return ds;
		}


		/// <summary>
		/// Determines whether the query returns at least one row
		/// </summary>
		/// <param name="sql">Sql command text</param>
		/// <returns>True or false</returns>
		public bool IsExist(string sql)
		{
			bool found = false;

			OleDbConnection conn = new OleDbConnection(m_Cfg);
			OleDbCommand cmd = new OleDbCommand(sql, conn);
			try
			{
				cmd.Connection.Open();
				OleDbDataReader dr = cmd.ExecuteReader();

				// Row exists
				if (dr.Read())
					found = true;
				
			}
			catch(Exception ex)
			{
				throw new Exception("Error in IsExist:GetDataReader()-> " + ex.ToString());
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			return found;
		}
	}
}
