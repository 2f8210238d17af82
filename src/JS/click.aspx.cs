/*
 * Passes a non-empty "id" query value, with the mode "click", to Info.UpdateClickORDay on first
 * load and writes the returned number as a JavaScript document.write statement.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class JS_click : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Info info = new Info();
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                // A non-numeric id makes Convert.ToInt32 throw before Info is called.
                int click = info.UpdateClickORDay(Convert.ToInt32(Request.QueryString["id"]), "click");
                Response.Write("document.write('" + click.ToString() + "')");
            }
        }
    }
}
