/*
 * Checks for an admin session, then on first load counts the rows of three tables into sum for the
 * page to show.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class Admin_index_main : System.Web.UI.Page
{
    private AdminUser admin;
    /// <summary>
    /// Index 0 holds InfoList rows with InfoState 0, index 1 report rows and index 2 expired rows.
    /// </summary>
    public int[] sum = new int[3];
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null) {
            Response.Redirect("../login.aspx",false);
            return;
        }
        else
        {
            admin = (AdminUser)Session["ADMIN"];
        }
        // Counts are gathered only on the first request, so a postback leaves all three at zero.
        if (!IsPostBack)
        {
            SysClass c = new SysClass();
            //0代表审核
            DataTable DT = c.WheretoTable("[027_InfoList]", "InfoState=0", false);
            sum[0] = DT.Rows.Count;
            DT = c.TableNameToDataTable("[027_InfoReport]", false);
            sum[1] = DT.Rows.Count;
            DT = c.TableNameToDataTable("[ExpiredInfo]", false);
            sum[2] = DT.Rows.Count;
        }

    }
}
