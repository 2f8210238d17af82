/*
 * Sends visitors with no ADMIN session entry to the login page; otherwise keeps the stored
 * AdminUser for the page.
 */
using System;

public partial class Admin_index_left : System.Web.UI.Page
{
    public AdminUser admin;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null) {
            Response.Redirect("../login.aspx", false);
            return;
        }
        admin = (AdminUser)Session["ADMIN"];
    }
}
