/*
 * Maps one row of the Product table onto an object. The DataBase base constructor builds the
 * connection string, which the constructor copies for Select and Delete. Select reads the row for
 * ProID and copies its columns into the fields through Bind, and Delete removes that row. Either
 * command can be replaced by text assigned through dbSelect or dbDelete before the call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace Com
{
	/// <summary>
	/// CProduct ¿ØÖÆÆ÷Âß¼­×÷ÓÃµÄÃèÊö¡£
	/// </summary>
	public class CProduct:DataBase
	{

  #region Member Fields

  /// <summary>
  /// Defaults are 0, null and DateTime.MinValue; only Select, through Bind, or the property setters
  /// change them.
  /// </summary>
  private int m_ProID;   //ProID¶ÔÓ¦Êý¾Ý±íÖÐµÄProID×Ö¶Î
  private string m_ProductName;   //ProductName¶ÔÓ¦Êý¾Ý±íÖÐµÄProductName×Ö¶Î
  private string m_Price;   //Price¶ÔÓ¦Êý¾Ý±íÖÐµÄPrice×Ö¶Î
  private string m_Title;   //Title¶ÔÓ¦Êý¾Ý±íÖÐµÄTitle×Ö¶Î
  private string m_Content;   //Content¶ÔÓ¦Êý¾Ý±íÖÐµÄContent×Ö¶Î
  private int m_TabID;   //TabID¶ÔÓ¦Êý¾Ý±íÖÐµÄTabID×Ö¶Î
  private string m_Simg;   //Simg¶ÔÓ¦Êý¾Ý±íÖÐµÄSimg×Ö¶Î
  private string m_Bimg;   //Bimg¶ÔÓ¦Êý¾Ý±íÖÐµÄBimg×Ö¶Î
  private DateTime m_AddTime;   //AddTime¶ÔÓ¦Êý¾Ý±íÖÐµÄAddTime×Ö¶Î



  #endregion

  public CProduct()
  {
   // Runs after the base constructor, which throws if the "confing" setting is absent, so a
   // constructed object holds a connection string unless dbConnection later replaces it.
   m_Connection = Connection;
  }

 #region Properties

  public int ProID
  {
   get
   {
    return m_ProID;
   }
   set
   {
    m_ProID = value;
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
  public int TabID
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
  public string Simg
  {
   get
   {
    return m_Simg;
   }
   set
   {
    m_Simg = value;
   }
  }
  public string Bimg
  {
   get
   {
    return m_Bimg;
   }
   set
   {
    m_Bimg = value;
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
  /// CProductÊý¾Ý¿âÁ¬½ÓÖ¸Áî
  /// </summary>
  public string dbConnection
  {
   set { m_Connection = value; }
  }

  /// <summary>
  /// CProductÊý¾Ý²éÑ¯ÃüÁî
  /// </summary>
  public string dbSelect
  {
   set { m_Select = value; }
  }

  /// <summary>
  /// CProductÊý¾ÝÉ¾³ýÖ¸Áî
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
   // ProID and TabID go through Convert.ToInt32 on their text form, so a non-integer value throws
   // FormatException, which Select wraps; DBNull columns are skipped and leave earlier values.
   if(!Convert.IsDBNull(dr["ProID"]))    m_ProID = Convert.ToInt32(dr["ProID"].ToString());
   if(!Convert.IsDBNull(dr["ProductName"]))    m_ProductName = dr["ProductName"].ToString();
   if(!Convert.IsDBNull(dr["Price"]))    m_Price = dr["Price"].ToString();
   if(!Convert.IsDBNull(dr["Title"]))    m_Title = dr["Title"].ToString();
   if(!Convert.IsDBNull(dr["Content"]))    m_Content = dr["Content"].ToString();
   if(!Convert.IsDBNull(dr["TabID"]))    m_TabID = Convert.ToInt32(dr["TabID"].ToString());
   if(!Convert.IsDBNull(dr["Simg"]))    m_Simg = dr["Simg"].ToString();
   if(!Convert.IsDBNull(dr["Bimg"]))    m_Bimg = dr["Bimg"].ToString();
   if(!Convert.IsDBNull(dr["AddTime"]))    m_AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
  }


  /// <summary>
  /// Selects CProduct object using selected data command string
  /// </summary>
  /// <returns>true if the record was selected, false otherwise</returns>
  /// <remarks>Throws exception if not connection could be established to the database</remarks>
  public bool Select()
  {
   // assume not selected
   bool bSel = false;

   // sql Command text
   string strCmd = "SELECT * FROM Product WHERE ProID=" + m_ProID ;

   // Override if user changed command text
   if(m_Select != null)
    strCmd = m_Select;

   // The text chosen above decides the query. The default compares ProID against m_ProID written
   // straight into the SQL, while a dbSelect text is used as given and is not rebuilt from ProID.
   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   // This parameter name differs from the one in Delete, but OleDb matches parameters by position,
   // so only their order counts.
   cmd.Parameters.Add(new OleDbParameter("?m_Id", SqlDbType.Int) );
            cmd.Parameters["?m_Id"].Value =m_ProID;

   try
   {
    cmd.Connection.Open();

    OleDbDataReader dr = cmd.ExecuteReader();

    // Reading one row is enough; the bool tells the caller whether the fields now reflect the
    // database, for example false for a ProID with no Product row.
    if (dr.Read())
    {
     bSel = true;
     Bind(dr);
    }

    dr.Close();
   }
   catch(Exception ex)
   {
    // The wrapped message names CProduct:Select and includes the inner exception's full text,
    // stack trace included.
    throw new Exception("Error in CProduct:Select()-> " + ex.ToString());
   }
   finally
   {
    // Cleanup runs on success and failure; when no error occurred, the reader was already closed
    // in the try block.
    cmd.Dispose();
    conn.Close();
  conn.Dispose();
   }

   return bSel;
  }

  /// <summary>
  /// Deletes CProduct object using ProID
  /// </summary>
  public void Delete()
  {
   // sql Command
   string strCmd = "DELETE from Product where ProID=" + m_ProID;

   // Override if user changed command text
   if(m_Delete != null)
    strCmd = m_Delete;

   // Delete does not report the affected-row count, so deleting a ProID that does not exist
   // completes without error.
   OleDbConnection conn = new OleDbConnection(m_Connection);

   OleDbCommand cmd = new OleDbCommand(strCmd, conn);
   cmd.Parameters.Add(new OleDbParameter("?m_ProID", SqlDbType.Int));
            cmd.Parameters["?m_ProID"].Value = m_ProID;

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
