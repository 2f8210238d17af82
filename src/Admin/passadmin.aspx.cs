/*
 * Lets the logged-in admin change their own password. When the form carries a username field, the
 * posted password is hashed and written to the O27_SystmeAdmin row whose Id comes from the session
 * AdminUser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_passadmin: System.Web.UI.Page
{
    public DataTable table = new DataTable();
    public   AdminUser admin;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        else
        {
            admin = (AdminUser)Session["ADMIN"];
        }
        if (!IsPostBack)
        {
            SysClass sysc = new SysClass();

            // The username value only signals that the form was sent; the row to update comes from
            // admin.Id. If UpdateInfo returns false, nothing redirects and the page renders again.
            if (Request.Form["username"] != null)
            {
                System.Collections.Hashtable sl = new System.Collections.Hashtable();
                sl.Add("Password", StringStr.GetQuotedString(StringStr.GetPasswordHash(Request.Form["password"].ToString())));
                User user = new User();
                if (user.UpdateInfo("[O27_SystmeAdmin]", sl, admin.Id))
                {
                    Response.Redirect("index/out.aspx?msg=账户更新成功&url=infolist.aspx");
                }
            }
        }
    }
}
