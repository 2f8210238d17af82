/*
 * Takes msg (first load only) and url (every request) from the query string, keeping the defaults
 * when either is absent.
 */
using System;

public partial class Admin_index_out : System.Web.UI.Page
{
    public string msg = "操作完成!";
    public string URL = "infolist.aspx";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //接收参数
            msg = Request.QueryString["msg"] ?? msg;
        }
        URL = Request.QueryString["url"] ?? URL;
    }
}
