/*
 * Writes the value Info.InfoDaySum returns for a non-empty "id" query value as a JavaScript
 * document.write statement, on first load only.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class JS_day : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Info info = new Info();
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                // A non-numeric id makes Convert.ToInt32 throw here.
                Response.Write("document.write('" + info.InfoDaySum(Convert.ToInt32(Request.QueryString["id"])) + "')");
            }
        }
    }
}
