/*
 * Ends the admin session by reading the stored admin if present, then clearing the whole session
 * and closing the window.
 */
using System;
public partial class Admin_Leave : System.Web.UI.Page
{
    public AdminUser admin;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {Response.Redirect("login.aspx", false);}
        else
        {admin = (AdminUser)Session["ADMIN"];}
        Session.Clear();
        Response.Write("<script>window.alert('退出成功！');window.close();</script>");
    }
}
