/*
 * Back-office operations on article and admin tables through a private DataBase instance. It
 * derives from Page so DeleteInfoFile can use Server.MapPath: deleting an article removes its row
 * and static HTML file, and approving one writes that file through MakeHtml. Table names, where
 * clauses and Tsql statements are inserted as given.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

///<summary>
///系统管理模块
///</summary>
//摘要 后台管理类
public class SysClass : System.Web.UI.Page
{
    private DataBase ba = new DataBase();

    public SysClass()
    {
    }


    ///<summary>
    ///将表按 选择是否按 id降序 形成 DataTable
    ///</summary>
    public DataTable TableNameToDataTable(string TableName, Boolean Order)
    {
        string sql;
        if (Order)
        {
            sql = "select * from " + TableName + " order by Id desc";
        }
        else
        {
            sql = "select * from " + TableName;
        }
        return ba.ExecuteSqlToTable(sql);
    }

    //摘要 这个表中 做出符合出现条件的一块数据主要用于{搜索}
    public DataTable WheretoTable(string TableName, string whereStr, Boolean order)
    {
        string Orderby_Str = "";
        if (order)
        {
            Orderby_Str = "order by Id desc";
        }

        string sql = "select * from " + TableName + " where " + whereStr + " " + Orderby_Str;
        return ba.ExecuteSqlToTable(sql);
    }

    //摘要 删除 文件和表中数据
    public bool NameAndIdDelete(string name, int id)
    {
        string str = "delete from " + name + " where Id=" + id;
        // Only this exact bracketed name also deletes the HTML file, and the file goes first, so
        // it is removed even when the row delete then fails.
        if (name == "[027_InfoList]")
        {
            DeleteInfoFile(id);
        }
        return ba.ExecuteSql(str);
    }


    ///<summary>
    ///删除过期文章
    ///</summary>
    public void AllDeleteToExpireInfo()
    {
        string sql = "select * from [ExpiredInfo]";
        DataTable tb = ba.ExecuteSqlToTable(sql);

        if (tb.Rows.Count != 0)
        {
            for (int num = 0; num < tb.Rows.Count; num++)
            {
                // Each Id listed in ExpiredInfo has its file and row removed; a failed delete is
                // ignored and the loop goes on.
                int i = Convert.ToInt32(tb.Rows[num]["Id"]);
                this.DeleteInfoFile(i);
                sql = "delete from [027_InfoList] where Id=" + i;
                ba.ExecuteSql(sql);
            }

        }


    }

    ///<summary>
    /// 更新首页
    ///</summary>
    public bool InfoTop(int id, int type)
    {
        //type=1表示新闻转为推荐;type=2表示推荐转为新闻
        string str = "update [027_InfoList] set InfoTOP=" + type + " where Id=" + id;
        return ba.ExecuteSql(str);
    }



    ///<summary>
    ///审核文章:文章初始状态0为未审核,1为已审核
    ///</summary>
    public bool InfoAuditing(int id)
    {
        string sql;
        // 设置需要审核的新闻状态 将对应文章的InfoState设置为{1}
        sql = "update [027_InfoList] set InfoState=1 where Id=" + id;
        // The update result is ignored; the row is read back and passed to MakeHtml.Html, whose
        // flag is returned, and Rows[0] throws if no row exists.
        ba.ExecuteSql(sql);

        //审核之后转换成到静态界面 相应新闻的信息
        sql = "select * from [027_InfoList] where Id=" + id;
        DataTable dt = ba.ExecuteSqlToTable(sql);
        MakeHtml mh = new MakeHtml();

        //静态HTML文件创建
        return mh.Html(dt.Rows[0]);
    }

    private void DeleteInfoFile(int id)
    {
        string path = Server.MapPath("../Info");
        // For id 15 this gives path + "/02715.html": the id follows the 027 prefix directly.
        string fullFileName = path + "/027" + id.ToString() + ".html";
        if (System.IO.File.Exists(fullFileName))
        {
            System.IO.File.Delete(fullFileName);
        }
    }



    //摘要 验证管理员
    public bool SelectAdmin(string name)
    {
        string sql = "select * from [O27_SystmeAdmin] where UserName='" + (name == null ? name : name.Replace("'", "''")) + "'";
        DataTable tb = ba.ExecuteSqlToTable(sql);
        // True when at least one row has that user name; no password is checked here.
        if (tb.Rows.Count > 0)
        {

            return true;
        }
        return false;

    }


    ///<summary>
    ///管理站点的时候用到
    ///</summary>
    public bool Tsql(string sql)
    {
        return ba.ExecuteSql(sql);
    }


}
