/*
 * Maps one row of the Info table onto an object and resolves ids in the mid table. The base
 * DataBase constructor builds the connection string, which is copied here into m_Connection.
 * Select fills the fields for InfoID through Bind, and Delete removes that row; each uses default
 * SQL or text set through dbSelect or dbDelete. GetFirstmid and GetMid each return a mid found by
 * Pid and Sort.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace Com
{
	/// <summary>
	/// CInfo ¿ØÖÆÆ÷Âß¼­×÷ÓÃµÄÃèÊö¡£
	/// </summary>
	public class CInfo:DataBase
	{

  #region Member Fields

  /// <summary>
  /// Bind fills these from the Info columns of the same names. Until Select finds a row, they keep
  /// their defaults (0, null, DateTime.MinValue) or whatever was assigned before.
  /// </summary>
  private int m_InfoID;   //InfoID¶ÔÓ¦Êý¾Ý±íÖÐµÄInfoID×Ö¶Î
  private string m_Title;   //Title¶ÔÓ¦Êý¾Ý±íÖÐµÄTitle×Ö¶Î
  private string m_Content;   //Content¶ÔÓ¦Êý¾Ý±íÖÐµÄContent×Ö¶Î
  private DateTime m_AddTime;   //AddTime¶ÔÓ¦Êý¾Ý±íÖÐµÄAddTime×Ö¶Î
  private string m_TabID;   //TabID¶ÔÓ¦Êý¾Ý±íÖÐµÄTabID×Ö¶Î



  #endregion

  public CInfo()
  {
   // Field initializers run before the base constructor, so this assignment replaces the null
   // initializer with the Jet connection string built by DataBase; setting dbConnection afterwards
   // overrides it.
   m_Connection = Connection;
  }

 #region Properties

  public int InfoID
  {
   get
   {
    return m_InfoID;
   }
   set
   {
    m_InfoID = value;
   }
  }
  public string Title
  {
   get
   {
    return m_Title;
   }
   set
   {
    m_Title = value;
   }
  }
  public string Content
  {
   get
   {
    return m_Content;
   }
   set
   {
    m_Content = value;
   }
  }
  public DateTime AddTime
  {
   get
   {
    return m_AddTime;
   }
   set
   {
    m_AddTime = value;
   }
  }
  public string TabID
  {
   get
   {
    return m_TabID;
   }
   set
   {
    m_TabID = value;
   }
  }

  #endregion

  #region Member Fields

  /// <summary>
  /// Êý¾Ý¿âÁ¬½ÓÖ¸Áî
  /// </summary>
  private string m_Connection = null;

  /// <summary>
  /// ²éÑ¯Ö¸Áî
  /// </summary>
  private string m_Select = null;

  /// <summary>
  /// É¾³ýÖ¸Áî
  /// </summary>
  private string m_Delete = null;

  /// <summary>
  /// ×ÜÊýÖ¸Áî
  /// </summary>
  private string m_RecordCount = null;

  #endregion

  #region Properties

  /// <summary>
  /// CInfoÊý¾Ý¿âÁ¬½ÓÖ¸Áî
  /// </summary>
  public string dbConnection
  {
   set { m_Connection = value; }
  }

  /// <summary>
  /// CInfoÊý¾Ý²éÑ¯ÃüÁî
  /// </summary>
  public string dbSelect
  {
   set { m_Select = value; }
  }

  /// <summary>
  /// CInfoÊý¾ÝÉ¾³ýÖ¸Áî
  /// </summary>
  public string dbDelete
  {
   set { m_Delete = value; }
  }

  /// <summary>
  /// ¼ÇÂ¼×ÜÊýÖ¸Áî
  /// </summary>
  public string dbRecordCount
  {
   set { m_RecordCount = value; }
  }

  #endregion

  /// <summary>
  /// Bind object fields to reader values
  /// </summary>
  private void Bind(System.Data.OleDb.OleDbDataReader dr)
  {
   // Only non-DBNull columns are copied, so a null column keeps the field's earlier value; numbers
   // and dates are parsed from the column's string form.
   if(!Convert.IsDBNull(dr["InfoID"]))    m_InfoID = Convert.ToInt32(dr["InfoID"].ToString());
   if(!Convert.IsDBNull(dr["Title"]))    m_Title = dr["Title"].ToString();
   if(!Convert.IsDBNull(dr["Content"]))    m_Content = dr["Content"].ToString();
   if(!Convert.IsDBNull(dr["AddTime"]))    m_AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
   if(!Convert.IsDBNull(dr["TabID"]))    m_TabID = dr["TabID"].ToString();
  }

  /// <summary>
  /// Selects CInfo object using selected data command string
  /// </summary>
  /// <returns>true if the record was selected, false otherwise</returns>
  /// <remarks>Throws exception if not connection could be established to the database</remarks>
  public bool Select()
  {
   // assume not selected
   bool bSel = false;

   // sql Command text
   string strCmd = "SELECT * FROM Info WHERE InfoID=" + m_InfoID ;

   // Override if user changed command text
   if(m_Select != null)
    strCmd = m_Select;

   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   // OleDb binds parameters by position, not by name, so this value fills the first ? in the
   // command text, if there is one.
   cmd.Parameters.Add(new OleDbParameter("?m_InfoID", SqlDbType.Int) );
            cmd.Parameters["?m_InfoID"].Value =m_InfoID;

   try
   {
    cmd.Connection.Open();

    OleDbDataReader dr = cmd.ExecuteReader();

    // Only the first row is bound; with no row the fields stay untouched and false is returned.
    if (dr.Read())
    {
     bSel = true;
     Bind(dr);
    }

    dr.Close();
   }
   catch(Exception ex)
   {
    throw new Exception("Error in CInfo:Select()-> " + ex.ToString());
   }
   finally
   {
    cmd.Dispose();
    conn.Close();
  conn.Dispose();
   }

   return bSel;
  }

  /// <summary>
  /// Deletes CInfo object using InfoID
  /// </summary>
  public void Delete()
  {
   // sql Command
   string strCmd = "DELETE from Info where InfoID=" + m_InfoID;

   // Override if user changed command text
   if(m_Delete != null)
    strCmd = m_Delete;

   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   cmd.Parameters.Add(new OleDbParameter("?m_InfoID", SqlDbType.Int));
            cmd.Parameters["?m_InfoID"].Value = m_InfoID;

   try
   {
    cmd.Connection.Open();
    cmd.ExecuteNonQuery();

   }
   catch(Exception ex)
   {
    throw new Exception("Error in CInfo:Delete()-> " + ex.ToString());
   }
   finally
   {
    cmd.Dispose();
    conn.Close();
  conn.Dispose();
   }
  }
        
 
  #region Other Operations
  
 

  /// <summary>
  /// A nonzero mid passes through unchanged; zero becomes the mid of the lowest-Sort row with Pid
  /// 0, or stays 0 if there is no such row.
  /// </summary>
  public int GetFirstmid(int mid)
  {
if(mid==0)
{
 DataBase snews=new DataBase();
 OleDbDataReader odr=snews.GetDataReader("select top 1 * from mid where Pid=0  order by Sort");
  if(odr.Read())
  {
   mid=Convert.ToInt32(odr["mid"].ToString());
  }
  // Closing the reader also closes its connection, because DataBase.GetDataReader opens it with
  // CommandBehavior.CloseConnection.
  odr.Close();
}
   return mid;
  }

  /// <summary>
  /// Replaces mid with its first child only when its own row has NoPage equal to 1. For example,
  /// mid 5 with NoPage 1 and children 8 (Sort 2) and 7 (Sort 1) returns 7. Only one level is
  /// followed, and a mid with no row or no child comes back unchanged.
  /// </summary>
  public int GetMid(int mid)
  {
   DataBase snews=new DataBase();
   int noPage=0;
   OleDbDataReader odr=snews.GetDataReader("select  * from mid where mid=" + mid + " ");
   if(odr.Read())
   {
    noPage=Convert.ToInt32(odr["NoPage"].ToString());
   }
   odr.Close();
   if(noPage==1)
   {
    DataBase td=new DataBase();
    OleDbDataReader tdr=td.GetDataReader("select top 1 * from mid where Pid=" + mid + "  order by Sort");
    if(tdr.Read())
    {
     mid=Convert.ToInt32(tdr["mid"].ToString());
    }
    tdr.Close();
   }
   return mid;
  }
 

  #endregion

	
	}



}
