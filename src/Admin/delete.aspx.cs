/*
 * Deletes records and then redirects to the 'url' query value: with 'type' it removes all expired
 * info, otherwise the row 'id' from 'TableName'.
 */
using System;
public partial class Admin_delete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null){Response.Redirect("login.aspx", false); return;}
        if (!IsPostBack)
        {
            // Only a request that carries a query string does anything.
            if (Request.QueryString.ToString() != "")
            {
                SysClass ctrl = new SysClass();
                if (Request.QueryString["type"] != null)
                {
                    ctrl.AllDeleteToExpireInfo();
                }
                else
                {
                    ctrl.NameAndIdDelete(Request.QueryString["TableName"].ToString(), Convert.ToInt32(Request.QueryString["id"].ToString()));
                }
                Response.Redirect(Request.QueryString["url"].ToString());
            }
        }
    }
}
