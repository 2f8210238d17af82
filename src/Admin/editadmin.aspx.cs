/*
 * Edits one admin account, for admins whose Competence contains '2'. A posted username field
 * triggers an update of Password and Competence for the id in the query string. Otherwise the
 * account is loaded so that its Competence list can be shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_editadmin : System.Web.UI.Page
{
    public string[] array;
    public DataTable table = new DataTable();
    public string check="";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        
        AdminUser a = (AdminUser)Session["ADMIN"];
        int one = a.Competence.IndexOf('2');
        if (one == -1)
        {
            Response.Redirect("index/out.aspx?msg=你当前没有权限访问此页面！&url=index/main.aspx", false);
            return;
        }
        if (!IsPostBack)
        {
            SysClass sysc = new SysClass();

            if (Request.Form["username"] != null)
            {
                System.Collections.Hashtable sl = new System.Collections.Hashtable();
                // A blank password leaves the Password key out of the Hashtable, so only
                // Competence reaches UpdateInfo. A filled-in password is hashed with
                // GetPasswordHash and then quoted.
                if (Request.Form["password"] != "")//留空则不改密码
                    sl.Add("Password", StringStr.GetQuotedString(StringStr.GetPasswordHash(Request.Form["password"].ToString())));
                sl.Add("Competence", StringStr.GetQuotedString(Request.Form["Competence"].ToString()));
                User user = new User();

                user.UpdateInfo("[O27_SystmeAdmin]", sl, Convert.ToInt32(Request.QueryString["id"]));
                Response.Redirect("index/out.aspx?msg=账户更新成功&url=adminlist.aspx");
                return;
            }

            if(Request.QueryString["id"]!=null){

            table = sysc.WheretoTable("[O27_SystmeAdmin]", "Id=" + Convert.ToInt32(Request.QueryString["id"]),true);

            // Splits the stored Competence on commas, so "1,2,4" gives the array of "1", "2" and
            // "4". Rows[0] assumes the id matched a row.
            array = table.Rows[0]["Competence"].ToString().Split(',');
            }
        }
    }
}
