/*
 * Serves a verification-code image and accepts a posted listing that must carry that code. A
 * request with a c query value gets a random six-symbol code, which is stored in session and drawn
 * into a JPEG, and then the response ends. Any other request compares the posted cook field with
 * the session copy. When the codes match on a first load that has a title, the listing fields go
 * into [027_InfoList] through User.AddInfo. The session code is removed on a match, so each drawn
 * image admits one submission.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class News : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // ValidateCode ends the response, so an image request never reaches the checks below.
        if (Request.QueryString["c"] != null)
        {
            MakeImage();
        }
        try
        {
            // A missing session code or cook field throws here, which lands in the catch and
            // redirects to error.html. The typed code is uppercased and stripped of spaces to
            // match the stored form, so 'a3 k9pq' compares as 'A3K9PQ'.
            if (Session["cook"].ToString() == Request.Form["cook"].ToString().ToUpper().Replace(" ", ""))
            {
                Session.Remove("cook");  // 验证码只用一次
                // A matching code without a title, or on a postback, goes to the error page and
                // not back to the form.
                if (!IsPostBack && Request.Form["titletext"] != null)
                {
                    Hashtable a = new Hashtable();
                    a.Add("InfoTitle", StringStr.GetQuotedString(Request.Form["titletext"].ToString()));
                    a.Add("InfoMenu", StringStr.GetQuotedString(Request.Params["selectMenu"].ToString()));
                    a.Add("InfoClass", StringStr.GetQuotedString(Request.Params["selectClass"].ToString()));
                    a.Add("InfoIP", StringStr.GetQuotedString(Request.UserHostAddress.ToString()));
                    a.Add("InfoLocal", StringStr.GetQuotedString(Request.Params["Address"].ToString()));
                    a.Add("InfoDay", StringStr.GetQuotedString(Request.Params["day"]));
                    a.Add("InfoContace", StringStr.GetQuotedString(Request.Params["conttype"].ToString()));
                    a.Add("InfoComment", StringStr.GetQuotedString(Request.Params["comment"].ToString()));
                    // New listings start unpinned; default.aspx and list.aspx select pinned rows
                    // with InfoTOP=1.
                    a.Add("InfoTOP",0);
                    a.Add("InfoDate", StringStr.GetQuotedString(DateTime.Now.ToString()));
                    User add = new User();
                    // When AddInfo returns false nothing redirects and the page renders as usual.
                    if (add.AddInfo("[027_InfoList]", a))
                    {
                        // Passing false lets the response continue instead of ending with an
                        // exception that the catch below would turn into a redirect to error.html.
                        Response.Redirect("yes.html", false);
                    }
                }
                else
                {
                    Response.Redirect("error.html", false);
                }
            }
            else
            {
                // On a wrong code the session value is kept, so the user can go back and try the
                // same image again.
                Response.Write("<script>window.alert('验证码不正确!');history.go(-1);</script>");
            }
        }
        catch (Exception)
        {
            Response.Redirect("error.html", false);
        }
    }
    public void MakeImage()
    {
        string vNum = RndNum(6);  // 随机取得6位验证码
        //验证码只写入Session(见RndNum),不发给客户端
        ValidateCode(vNum);
    }
    private void ValidateCode(string VNum)
    {
        // The width is 6 pixels per character of the spaced string. A six-symbol code such as 'A 3
        // K 9 P Q ' has 12 characters, which gives a 72 by 23 image.
        int mapwidth = VNum.Length * 6;//图片宽度
        System.Drawing.Bitmap img = new System.Drawing.Bitmap(mapwidth, 23);//创建图片背景
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
        g.Clear(System.Drawing.Color.Gray);//清除画面，填充背景
        System.Drawing.Font drawfont = new System.Drawing.Font("Microsoft Sans Serif", 9);
        System.Drawing.SolidBrush myb = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        g.DrawString(VNum, drawfont, myb, 3f, 3f);//绘制文字
        //保存图片数据
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
        //输出图片流
        Response.ClearContent();
        Response.ContentType = "image/jpeg";
        Response.BinaryWrite(ms.ToArray());
        drawfont.Dispose();
        myb.Dispose();
        g.Dispose();
        img.Dispose();
        // Ending here stops the page's normal rendering, so only the JPEG bytes are sent.
        Response.End();
    }
    /// <summary>
    /// Each symbol comes from a set of 34 (digits 1-9 and the letters without O). A cryptographic
    /// generator fills a 32-bit value, which is reduced modulo the set size.
    /// </summary>
    private string RndNum(int VcodeNum)//生成随机数
    {
        string[] allChar = ("1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,P,Q,R,S,T,U,V,W,X,Y,Z").Split(',');
        string result = "";
        int temp = -1;
        byte[] buffer = new byte[4];
        System.Security.Cryptography.RandomNumberGenerator rand = System.Security.Cryptography.RandomNumberGenerator.Create();
        for (int i = 1; i < VcodeNum + 1; i++)
        {
            rand.GetBytes(buffer);
            int t = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)allChar.Length);
            // If a symbol equals the one before it, the whole code is drawn again by recursion, so
            // no two adjacent symbols are ever equal.
            if (temp != -1 && temp == t)
            {
                return RndNum(VcodeNum);
            }
            temp = t;
            // Symbols are joined with trailing spaces for display, and the session copy below has
            // them removed.
            result += allChar[t] + " ";
        }
        Session["cook"] = result.Replace(" ", "");
        return result;
    }
}
