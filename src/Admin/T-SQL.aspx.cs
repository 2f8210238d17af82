/*
 * Lets an admin whose Competence string contains the character '2' post a tsql form field. The
 * text is handed to SysClass.Tsql, and the result is reported as success or error through the
 * out.aspx message page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_T_SQL : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            // Without false this redirect ends the request, so the AdminUser cast below runs only
            // when a session entry exists.
            Response.Redirect("login.aspx");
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
            // The field is read only when IsPostBack is false, so the form that sends tsql must
            // not be a postback of this page.
            if (Request.Form["tsql"] != null)
            {

                string tsql = Request.Form["tsql"].ToString();
                SysClass sys = new SysClass();
                if (sys.Tsql(tsql))
                {
                    Response.Redirect("index/out.aspx?msg=T-SQL执行成功！！&url=./T-SQL.aspx", false);
                }
                else
                {
                    Response.Redirect("index/out.aspx?msg=执行T-SQL时发生错误！请检查T-SQL是否书写正确！&url=./T-SQL.aspx", false);
                }
            }
        }

    }
}
