using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace Com
{
	/// <summary>
	/// COrder ¿ØÖÆÆ÷Âß¼­×÷ÓÃµÄÃèÊö¡£
	/// </summary>
	public class COrder:DataBase
	{

  #region Member Fields

  private int m_OrderID;   //OrderID¶ÔÓ¦Êý¾Ý±íÖÐµÄOrderID×Ö¶Î
  private string m_ProductName;   //ProductName¶ÔÓ¦Êý¾Ý±íÖÐµÄProductName×Ö¶Î
  private string m_Price;   //Price¶ÔÓ¦Êý¾Ý±íÖÐµÄPrice×Ö¶Î
  private string m_Content;   //Content¶ÔÓ¦Êý¾Ý±íÖÐµÄContent×Ö¶Î
  private string m_email;   //email¶ÔÓ¦Êý¾Ý±íÖÐµÄemail×Ö¶Î
  private string m_tel;   //tel¶ÔÓ¦Êý¾Ý±íÖÐµÄtel×Ö¶Î
  private string m_address;   //address¶ÔÓ¦Êý¾Ý±íÖÐµÄaddress×Ö¶Î
  private DateTime m_AddTime;   //AddTime¶ÔÓ¦Êý¾Ý±íÖÐµÄAddTime×Ö¶Î
  private string m_IsTrue;   //IsTrue¶ÔÓ¦Êý¾Ý±íÖÐµÄIsTrue×Ö¶Î
  private string m_CompanyName;   //CompanyName¶ÔÓ¦Êý¾Ý±íÖÐµÄCompanyName×Ö¶Î



  #endregion

  /// <summary>
  /// The base constructor has already run at this point. That means a current HttpContext and the
  /// "confing" setting are required, and Connection holds the built string. Copying it lets
  /// dbConnection replace it for this instance only.
  /// </summary>
  public COrder()
  {
   m_Connection = Connection;
  }

 #region Properties

  public int OrderID
  {
   get
   {
    return m_OrderID;
   }
   set
   {
    m_OrderID = value;
   }
  }
  public string ProductName
  {
   get
   {
    return m_ProductName;
   }
   set
   {
    m_ProductName = value;
   }
  }
  public string Price
  {
   get
   {
    return m_Price;
   }
   set
   {
    m_Price = value;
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
  public string email
  {
   get
   {
    return m_email;
   }
   set
   {
    m_email = value;
   }
  }
  public string tel
  {
   get
   {
    return m_tel;
   }
   set
   {
    m_tel = value;
   }
  }
  public string address
  {
   get
   {
    return m_address;
   }
   set
   {
    m_address = value;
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
  public string IsTrue
  {
   get
   {
    return m_IsTrue;
   }
   set
   {
    m_IsTrue = value;
   }
  }
  public string CompanyName
  {
   get
   {
    return m_CompanyName;
   }
   set
   {
    m_CompanyName = value;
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
  /// COrderÊý¾Ý¿âÁ¬½ÓÖ¸Áî
  /// </summary>
  public string dbConnection
  {
   set { m_Connection = value; }
  }

  /// <summary>
  /// COrderÊý¾Ý²éÑ¯ÃüÁî
  /// </summary>
  public string dbSelect
  {
   set { m_Select = value; }
  }

  /// <summary>
  /// COrderÊý¾ÝÉ¾³ýÖ¸Áî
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
  /// Insert object user fields to database
  /// </summary>
  private void Insert(OleDbCommand cmd, bool bInsertID)
  {


  }

  /// <summary>
  /// Bind object fields to reader values
  /// </summary>
  private void Bind(System.Data.OleDb.OleDbDataReader dr)
  {
   // Every column named here must be in the result set, including for a dbSelect override, or the
   // indexer throws. A DBNull column leaves the previous field value in place. Int and date values
   // go through ToString and are parsed back, so dates depend on the current culture.
   if(!Convert.IsDBNull(dr["OrderID"]))    m_OrderID = Convert.ToInt32(dr["OrderID"].ToString());
   if(!Convert.IsDBNull(dr["ProductName"]))    m_ProductName = dr["ProductName"].ToString();
   if(!Convert.IsDBNull(dr["Price"]))    m_Price = dr["Price"].ToString();
   if(!Convert.IsDBNull(dr["Content"]))    m_Content = dr["Content"].ToString();
   if(!Convert.IsDBNull(dr["email"]))    m_email = dr["email"].ToString();
   if(!Convert.IsDBNull(dr["tel"]))    m_tel = dr["tel"].ToString();
   if(!Convert.IsDBNull(dr["address"]))    m_address = dr["address"].ToString();
   if(!Convert.IsDBNull(dr["CompanyName"]))    m_CompanyName = dr["CompanyName"].ToString();
   if(!Convert.IsDBNull(dr["AddTime"]))    m_AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
   if(!Convert.IsDBNull(dr["IsTrue"]))    m_IsTrue = dr["IsTrue"].ToString();
  }

  /// <summary>
  /// Selects COrder object using selected data command string
  /// </summary>
  /// <returns>true if the record was selected, false otherwise</returns>
  /// <remarks>Throws exception if not connection could be established to the database</remarks>
  public bool Select()
  {
   // assume not selected
   bool bSel = false;

   // sql Command text
   string strCmd = "SELECT * FROM Orders WHERE OrderID=" + m_OrderID ;

   // Override if user changed command text
   if(m_Select != null)
    strCmd = m_Select;

   // Uses m_Connection, not the base m_Cfg, so a dbConnection override applies to Select.
   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   // OleDb matches parameters by position and ignores the name. The default text already contains
   // the ID, so this parameter only fills a single ? in a dbSelect override. SqlDbType.Int binds
   // to the name/value constructor, and that value is replaced on the next line.
   cmd.Parameters.Add(new OleDbParameter("?m_OrderID", SqlDbType.Int) );
            cmd.Parameters["?m_OrderID"].Value =m_OrderID;

   try
   {
    cmd.Connection.Open();

    OleDbDataReader dr = cmd.ExecuteReader();

    // Only the first row is bound. Further rows are ignored.
    if (dr.Read())
    {
     bSel = true;
     Bind(dr);
    }

    // If an exception occurs before this line, closing the connection in finally still releases
    // the reader.
    dr.Close();
   }
   catch(Exception ex)
   {
    throw new Exception("Error in CProduct:Select()-> " + ex.ToString());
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
  /// Deletes COrder object using OrderID
  /// </summary>
  public void Delete()
  {
   // sql Command
   string strCmd = "DELETE from Orders where OrderID=" + m_OrderID;

   // Override if user changed command text
   if(m_Delete != null)
    strCmd = m_Delete;

   // No row count is checked, so deleting an OrderID that does not exist completes without error.
   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   // Only matters for a dbDelete override with one ? marker. The default text already holds the
   // ID.
   cmd.Parameters.Add(new OleDbParameter("?m_OrderID", SqlDbType.Int));
            cmd.Parameters["?m_OrderID"].Value = m_OrderID;

   try
   {
    cmd.Connection.Open();
    cmd.ExecuteNonQuery();

   }
   catch(Exception ex)
   {
    throw new Exception("Error in CProduct:Delete()-> " + ex.ToString());
   }
   finally
   {
    cmd.Dispose();
    conn.Close();
  conn.Dispose();
   }
  }
	
	}



}
