/*
 * Turns info rows into static HTML pages by filling a news template. The constructor reads the
 * template once as UTF-8 into Templet and keeps an untouched copy in OriginalTemplet. Html fills
 * the placeholders from one DataRow, writes Info/027{Id}.html, and resets Templet from the copy
 * whether it succeeds or fails, so each row starts from a clean template. MakeAllToHtml runs over
 * rows with InfoState=1 and stops at the first failure. MakeClassToHtml runs over one menu's rows
 * and keeps going after a failure, and MakeOneToHtml writes the row with one Id.
 */
using System;
using System.Data;
using System.Text;
///<summary>
///生成静态网页
///</summary>
public class MakeHtml : System.Web.UI.Page
{
    private DataBase ba;
    /// <summary>
    /// Shared by the three Make methods; each call overwrites it with the result of its own query.
    /// </summary>
    private DataTable table;
    private int InfoSum;
    private Info fo = new Info();
    /// <summary>
    /// Working copy that the Replace calls in Html change; it holds filled values only between
    /// filling and the reset.
    /// </summary>
    private string Templet;
    private string OriginalTemplet;
    private string TempletPath;
    private string HtmlPath;
    private System.IO.StreamReader StrRead;
    /// <summary>
    /// The same UTF-8 encoding reads the template and writes every page, so the output keeps the
    /// template's characters.
    /// </summary>
    private Encoding code;
    public MakeHtml()
    {
        TempletPath = Server.MapPath("../templets/news.html");
        HtmlPath = Server.MapPath("../Info");

        //打开文档新闻模板
        code = Encoding.GetEncoding("utf-8");
        StrRead = new System.IO.StreamReader(TempletPath, code);
        Templet = StrRead.ReadToEnd();
        OriginalTemplet = Templet;
        StrRead.Close();

        ba = new DataBase();
        table = new DataTable();

    }

    ///<summary>
    ///生成全部文章的静态页
    ///</summary>
    public bool MakeAllToHtml()
    {
        // Starts true, so a query with no rows returns true without writing anything.
        bool ispass = true;
        //将数据表的全部文件 添加到表格中
        table = ba.ExecuteSqlToTable("select * from [027_InfoList] where InfoState=1");

        //输出Table的行的数量
        InfoSum = table.Rows.Count;
        if (InfoSum != 0)
        {
            for (int num = 0; num < InfoSum; num++)
            {
                // The loop breaks at the first failure, so later rows are not written. With 5 rows
                // where the third fails, two pages are written and the method returns false.
                if (!Html(table.Rows[num]))//如出错
                {
                    ispass = false;
                    break;
                }
            }
        }
        table.Rows.Clear();
        return ispass;
    }

    ///<summary>
    ///生成一条文章的静态页
    ///</summary>
    public bool MakeOneToHtml(int id)
    {
        // If no row has this Id, Rows[0] throws here, outside Html's try, so the exception reaches
        // the caller instead of a false result.
        table = ba.ExecuteSqlToTable("select * from [027_InfoList] where Id=" + id);
        return Html(table.Rows[0]);
    }

    ///<summary>
    ///生成菜单下相连的类的相连文章的静态页
    ///</summary>
    ///
    public bool MakeClassToHtml(int cid)
    {
        bool ispass = true;
        // 如果IDMenu==cid 则更新连接符列出对应的文章 如果匹配则 更新首页
        table = ba.ExecuteSqlToTable("select * from [027_InfoList] where InfoMenu=" + cid);

        if (table.Rows.Count != 0)
        {
            for (int num = 0; num < table.Rows.Count; num++)
            {
                // Html is called before ispass is read, so every row is written even after an
                // earlier failure. Swapped operands would short-circuit and skip the remaining
                // rows. With rows A failing and B succeeding, B is still written and the result is
                // false.
                ispass = Html(table.Rows[num]) && ispass;//一条出错即为出错
            }
        }
        return ispass;

    }

    ///<summary>
    ///核心代码
    ///</summary>
    public bool Html(DataRow td)
    {
        // A row with Id 15 is written to HtmlPath + "/02715.html". Any exception from reading the
        // row or building the text makes the method return false.
        string HtmlFile, menuLink, classLink;
        System.IO.StreamWriter strWrite;
        bool ispass;
        try
        {
            //生成的静态文件名称
            HtmlFile = HtmlPath + "/027" + td["Id"].ToString() + ".html";

            //生成页面上菜单和类的连接样式
            menuLink = "<a href=../list.aspx?t=" + td["InfoMenu"].ToString() + ",-1>" + fo.MenuStr(Convert.ToInt32(td["InfoMenu"])) + "</a> > ";

            // menuLink passes -1 as the class so it lists the whole menu, and classLink passes the
            // row's class. InfoMenu 4 and InfoClass 1 give "<a href=../list.aspx?t=4,1>".
            classLink = "<a href=../list.aspx?t=" + td["InfoMenu"].ToString() + "," + td["InfoClass"].ToString() + ">" + fo.ClassStr(Convert.ToInt32(td["InfoClass"]), Convert.ToInt32(td["InfoMenu"])) + "</a>";


            //从新闻模板中 找到对应的元素 并将它替换成datatable的值
            Templet = Templet.Replace("{$Title$}", td["InfoTitle"].ToString());
            // Clicks and days are written as script tags, so the page fetches the current values
            // from JS/click.aspx and JS/day.aspx each time it is viewed instead of fixing them
            // when the file is written.
            Templet = Templet.Replace("{$Click$}", "<script src='../JS/click.aspx?id=" + td["Id"].ToString() + "'></script>");
            Templet = Templet.Replace("{$Class$}", menuLink + classLink);
            Templet = Templet.Replace("{$Local$}", fo.LocalStr(Convert.ToInt32(td["InfoLocal"])));
            Templet = Templet.Replace("{$Date$}", td["InfoDate"].ToString());
            Templet = Templet.Replace("{$Day$}", "<script src='../JS/day.aspx?id=" + td["Id"].ToString() + "'></script>");
            Templet = Templet.Replace("{$Comment$}", td["InfoComment"].ToString());
            Templet = Templet.Replace("{$Contace$}", td["InfoContace"].ToString());

            //静态HTML文件创建

            //判断文件是不是已存在 文件路径为HtmlFile
            if (System.IO.File.Exists(HtmlFile))
            {
                System.IO.File.Delete(HtmlFile);
            }

            // Opens the file with append false, in the same encoding as the template.
            strWrite = new System.IO.StreamWriter(HtmlFile, false, code);
            strWrite.WriteLine(Templet);
            // The template is reset as soon as its text is handed to the writer. Without the
            // reset, the next row would find no placeholders and its page would repeat this row's
            // values.
            Templet = OriginalTemplet;
            strWrite.Flush();
            strWrite.Close();
            ispass = true;

        }
        catch (Exception)
        {
            ispass = false;
            // Some Replace calls may already have run when an exception is thrown. The menu test
            // in AdminTests checks that the next row's page then shows its own title.
            Templet = OriginalTemplet;//出错时模板也要复原
        }
        return ispass;


    }
}
