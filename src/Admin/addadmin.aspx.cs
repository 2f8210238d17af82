/*
 * Creates a new admin account from posted form fields, once the session admin holds permission '2'
 * and the user name is not already taken.
 */
using System;
using System.Collections;
public partial class Admin_addadmin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null){ Response.Redirect("login.aspx");}
        AdminUser au = (AdminUser)Session["ADMIN"];

        // Competence is treated as a string of permission characters, and a '2' anywhere grants
        // access; for example, "13" gives -1 and redirects.
        int per = au.Competence.IndexOf('2');
        if (per == -1){Response.Redirect("index/out.aspx?msg=你当前没有权限访问此页面！&url=index/main.aspx", false); return; }
        
        if (!IsPostBack)
        {
            SysClass sc = new SysClass();
            if (Request.Form["username"] != null)
            {
                Hashtable ht = new Hashtable();
                // Each value goes through GetQuotedString and is keyed by column name for AddInfo,
                // and the password is hashed before quoting.
                ht.Add("UserName", StringStr.GetQuotedString(Request.Form["username"].ToString()));
                ht.Add("Password", StringStr.GetQuotedString(StringStr.GetPasswordHash(Request.Form["password"].ToString())));
                ht.Add("Competence", StringStr.GetQuotedString(Request.Form["Competence"].ToString()));
                ht.Add("CreateDate", StringStr.GetQuotedString(System.DateTime.Now.ToString()));
                if (!sc.SelectAdmin(Request.Form["username"].ToString()))
                {
                    User u = new User();
                    u.AddInfo("[O27_SystmeAdmin]", ht);
                    Response.Redirect("index/out.aspx?msg=成功建立了一个新账户&url=adminlist.aspx");
                }
                else
                {
                    Response.Redirect("index/out.aspx?msg=用户名已存在！&url=addadmin.aspx");
                }

            }
        }
    }
}
