/*
 * Gives user controls a shared module setting and an admin check: a ModSet assigned through
 * ModuleConfiguration supplies ModuleId, and IsAdmin reports whether the current session holds an
 * "Admin" entry.
 */
using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Com
{
 public class ModSet
 {
  private int m_modID;
  public int ModuleId
  {
   get { return m_modID; }
   set { m_modID = value; }
  }
 }

	/// <summary>
	///	BaseControl to support 2 properties for Modules - ModuleConfiguration 
	///		   ModuleId
	/// </summary>
	public class BaseControls : UserControl
	{
	 #region Member Fields
  private ModSet _modset;
  #endregion

 #region Properties

 [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ),
 Browsable ( false )  ]
 public int ModuleId 
 { 
  // ModuleConfiguration must be assigned first; with no ModSet set, this read throws
  // NullReferenceException.
  get { return _modset.ModuleId; }
 }

 [ Browsable ( false ), 
 DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
 public ModSet ModuleConfiguration
 {
  get{ return this._modset; }
  set{ this._modset = value; }
 }

 #endregion

 #region Methods
 public bool IsAdmin()
 {
  bool bAdmin = false;
  HttpContext context=HttpContext.Current; 
  // Any non-null value counts, whatever its content.
  if (context.Session["Admin"]!=null) 
   bAdmin = true;

  return bAdmin;
 }

 #endregion
	}
}
