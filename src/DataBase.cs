using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
///<summary>
///通用数据操作
///</summary>
public class DataBase
{
    protected SqlConnection Connection;
    protected string ConnectionString;/////数据库连接字符以ConnectionString字段内存储


    ///<summary>
    ///通用数据操作层类
    ///</summary>
    public DataBase()
    {
        ConnectionString = ConfigurationManager.AppSettings["DBConnectionString"];
    }

    ///<summary>
    ///打开数据库
    ///</summary>
    public void Open()
    {
        if (Connection == null)
        {
            Connection = new SqlConnection(ConnectionString);
        }
        if (Connection.State.Equals(ConnectionState.Closed))
        {
            Connection.Open();
        }
    }

    ///<summary>
    ///关闭数据库
    ///</summary>
    public void Close()
    {
        if (Connection != null)
        {
            Connection.Close();
        }
    }
    ///<summary>
    ///释放所有连接
    ///</summary>
    public void Dispose()
    {
        if (Connection != null)
        {
            Connection.Dispose();
            Connection = null;
        }
    }

    ///<summary>
    ///数据添加模板
    ///</summary>
    ///<param name="TableName">表名</param>
    ///<param name="hash">数据表和添加过来的值</param>
    public bool Insert(string TableName, Hashtable hash)
    {
        // @将数据表创建 列@ 与值@ 组和联成一个行
        // 如{#id,title#}
        // {@1,xxx@}

        int count = 0;
        //@前部分结果@
        string insertstr = "(";
        //@后斩后果@
        string str = "values(";
        if (hash.Count <= 0)
        {
            return true;
        }

        //@将每行的数据@ 分开成二 组@
        //@
        //如【列+行】
        //id 与 1
        //title 与 xxx
        //@
        foreach (DictionaryEntry ict in hash)
        {
            if (count > 0)
            {
                insertstr += ",";
                str += ",";
            }

            insertstr += ict.Key.ToString();
            str += ict.Value.ToString();
            count++;
        }
        insertstr += ")";
        str += ")";


        //@通过sql语句执行类 执行操作@
        string sql = "Insert into " + TableName + insertstr + str;
        return Convert.ToBoolean(ExecuteSql(sql));
    }

    ///<summary>
    ///信息更新
    ///</summary>
    public bool Update(string TableName, Hashtable hash, int id)
    {
        int count = 0;
        string str = "";
        if (hash.Count <= 0)
        {
            return true;
        }
        foreach (DictionaryEntry ict in hash)
        {
            if (count > 0)
            {
                str += ",";
            }
            str += ict.Key.ToString() + "=" + ict.Value.ToString();
            count++;
        }
        string sql = "update " + TableName + " set " + str + " where Id=" + id;
        return Convert.ToBoolean(ExecuteSql(sql));
    }
    ///<summary>
    ///执行有返回的sql语句
    ///</summary>
    public Boolean ExecuteSql(String SqlString)
    {
        Open();
        SqlCommand Com = new SqlCommand();
        Com.Connection = this.Connection;
        try
        {
            Com.CommandText = SqlString;
            Com.ExecuteNonQuery();
            return true;
        }
        catch
        {
            return false;
        }
        finally
        {
            Close();
        }
    }

    ///<summary>
    ///执行只返回数据表的sql语句
    ///</summary>
    public DataTable ExecuteSqlToTable(String SqlStr)
    {
        Open();
        SqlDataAdapter Da = new SqlDataAdapter(SqlStr, Connection);
        DataTable dt = new DataTable();
        try
        {
            Da.Fill(dt);
            return dt;
        }
        catch
        {
            return dt;
        }
        finally
        {
            Close();
        }

    }
}
///<summary>
///生成静态网页
///</summary>
public class MakeHtml : System.Web.UI.Page
{
    private DataBase ba;
    private DataTable table;
    private int InfoSum;
    private Info fo = new Info();
    private string Templet;
    private string Templet2;
    private string TempletPath;
    private string HtmlPath;
    private System.IO.StreamReader StrRead;
    private Encoding code;
    public MakeHtml()
    {
        TempletPath = Server.MapPath("../templets/news.html");
        HtmlPath = Server.MapPath("../Info");

        //打开文档新闻模板
        code = Encoding.GetEncoding("utf-8");
        StrRead = new System.IO.StreamReader(TempletPath, code);
        Templet = StrRead.ReadToEnd();
        Templet2 = Templet;
        StrRead.Close();

        ba = new DataBase();
        table = new DataTable();

    }

    ///<summary>
    ///生成全部文章的静态页
    ///</summary>
    public bool MakeAllToHtml()
    {
        bool ispass = true;
        //将数据表的全部文件 添加到表格中
        table = ba.ExecuteSqlToTable("select * from [027_InfoList] where InfoState=1");

        //输出Table的行的数量
        InfoSum = table.Rows.Count;
        if (InfoSum != 0)
        {
            for (int num = 0; num < InfoSum; num++)
            {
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
        string HtmlFile, str0, str1;
        System.IO.StreamWriter strWrite;
        bool exist;
        try
        {
            //生成的静态文件名称
            HtmlFile = HtmlPath + "/027" + td["Id"].ToString() + ".html";

            //生成页面上菜单和类的连接样式
            str0 = "<a href=../list.aspx?t=" + td["InfoMenu"].ToString() + ",-1>" + fo.MenuStr(Convert.ToInt32(td["InfoMenu"])) + "</a> > ";

            str1 = "<a href=../list.aspx?t=" + td["InfoMenu"].ToString() + "," + td["InfoClass"].ToString() + ">" + fo.ClassStr(Convert.ToInt32(td["InfoClass"]), Convert.ToInt32(td["InfoMenu"])) + "</a>";


            //从新闻模板中 找到对应的元素 并将它替换成datatable的值
            Templet = Templet.Replace("{$Title$}", td["InfoTitle"].ToString());
            Templet = Templet.Replace("{$Click$}", "<script src='../JS/click.aspx?id=" + td["Id"].ToString() + "'></script>");
            Templet = Templet.Replace("{$Class$}", str0 + str1);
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

            strWrite = new System.IO.StreamWriter(HtmlFile, false, code);
            strWrite.WriteLine(Templet);
            Templet = Templet2;
            strWrite.Flush();
            strWrite.Close();
            exist = true;

        }
        catch (Exception)
        {
            exist = false;
            Templet = Templet2;//出错时模板也要复原
        }
        return exist;


    }
}
