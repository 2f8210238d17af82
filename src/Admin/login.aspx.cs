/*
 * Signs an administrator in: any stored admin is removed first, then the posted user id and
 * password are checked against the admin table, and on a match an AdminUser built from the row is
 * stored in the session before redirecting to index.aspx.
 */
using System;
using System.Data;

public partial class Admin_login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Remove("ADMIN");
        if (!IsPostBack)                                 
        {
            if (Request.Form["userid"] != null)
            {
                SysClass ctrl = new SysClass();
                string username = Request.Form["userid"].ToString();     //userid=用户名
                string password = Request.Form["pwd"].ToString();    //pwd=密码
                // Single quotes are doubled so the name stays inside the SQL literal; for example,
                // a'b becomes a''b.
                DataTable dt = ctrl.WheretoTable("[O27_SystmeAdmin]", "UserName='" + username.Replace("'", "''") + "'", true);//判断账户
                // The row count is checked first, so Rows[0] is read only when the name exists.
                if (dt.Rows.Count > 0 && StringStr.CheckPassword(password, dt.Rows[0]["Password"].ToString()))//判断密码
                {
                    AdminUser admin = new AdminUser();
                    admin.Id = Convert.ToInt32(dt.Rows[0]["Id"]);
                    admin.UserName = username;
                    admin.UserPass = password;
                    admin.Competence = dt.Rows[0]["Competence"].ToString();//权限
                    admin.CreateDate = dt.Rows[0]["CreateDate"].ToString();
                    Session.Add("ADMIN", admin);
                    Response.Redirect("index.aspx", false);
                }
                else
                {
                    Response.Write("<Script>window.alert('用户名密码不匹配！');window.location.href='login.aspx';</Script>");//返回错误提示
                }
            }
        }
    }
}
