/*
 * Records a report against a listing. On a first load the url query value is kept in a public
 * field. When the form posts titletext, the reported address, the comment and the current time go
 * into [027_InfoReport] through User.AddInfo. On success a script alerts the user and sends the
 * browser to default.aspx.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Report : System.Web.UI.Page
{
    /// <summary>
    /// Stays empty unless the request carries a url query value.
    /// </summary>
    public string url="";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["url"] != null)
            {
                url = Request.QueryString["url"].ToString();
            }
            // If AddInfo returns false, no script is written and the page renders normally.
            if (Request.Form["titletext"] != null)
            {
                Hashtable a = new Hashtable();
                a.Add("InfoURL", StringStr.GetQuotedString(Request.Form["titletext"].ToString()));
                a.Add("ReportComment", StringStr.GetQuotedString(Request.Form["comment"].ToString()));
                a.Add("ReportDate",StringStr.GetQuotedString(DateTime.Now.ToString()));
                User add = new User();
                if (add.AddInfo("[027_InfoReport]", a))//注意根据列表写输入顺序  
                {
                    Response.Write("<script>alert('举报成功！谢谢您的支持！');document.location.href='default.aspx';</script>");
                }
            }
        }
    }
}
