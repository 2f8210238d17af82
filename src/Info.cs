/*
 * Reads and updates article rows in [027_InfoList] and looks up display names for menus, classes
 * and locals, all through one DataBase instance that runs text built by concatenation. NewInfo and
 * SearchInfo return only rows with InfoState=1, and the name lookups return the first column of
 * the first row. UpdateClickORDay reads a counter and bumps the click count in one call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

///<summary>
///通过文章列获取不同信息列表类
///</summary>
public class Info
{
    #region  定义成员变量
    DataBase ba = new DataBase();

    #endregion


    public Info()//构造函数
    {
    }

    ///<summary>
    ///获得最新信息
    ///</summary>
    public DataTable NewInfo(int InfoSum, int Menu, int Class, int Local, string order)
    {
        int count = 0;

        //已经审核
        string str = "where InfoState=1 ";

        //一次性找到的记录数
        string str1 = "";
        if (InfoSum != 0)
        {
            str1 += "top " + InfoSum;
        }

        #region  网页展示界面所需要的信息

        //LocalStr 是用来区别不同 的 网页
        if (Local == -1)
        {
            //这里的Menu 是和数据表一样的
            if (Menu != -1)
            {
                str = str + " and  InfoMenu=" + Menu + "";//搜索符合Menu条件的 数据放在str后面 下面同理
                count++;
            }
            //这个Menu下的具体的Class
            if (Class != -1 && count != 0)
            {
                str = str + " and InfoClass=" + Class + "";
            }
            else if (Class != -1 && count == 0)
            {
                str = str + "  and InfoClass=" + Class + "";
            }
        }
        //个人页面需求的数据 信息列表的表格该长什么样子
        else if (Local != -1)
        {
            if (Menu != -1)
            {
                str = str + " and  InfoMenu=" + Menu + "";
                count++;//这里面的数据表示 符合的数量
            }

            if (Class != -1 && count != 0)
            {
                str = str + " and InfoClass=" + Class + "";
            }
            else if (Class != -1 && count == 0)
            {
                str = str + "  and InfoClass=" + Class + "";
            }
            // Only this branch adds the local filter; otherwise both branches append the same menu
            // and class conditions.
            str = str + " and InfoLocal=" + Local + "";//输出文件类型

        }
        #endregion

        // The order argument is appended verbatim, so it must be a full clause or empty. Example:
        // InfoSum=5, Menu=2, Class=-1, Local=-1, order "order by Id desc" selects top 5 from
        // [027_InfoList] where InfoState=1 and InfoMenu=2 order by Id desc.
        string sql = "select   " + str1 + " * from [027_InfoList] " + str + " " + order;

        return ba.ExecuteSqlToTable(sql);
    }

    ///<summary>
    ///搜索
    ///</summary>
    public DataTable SearchInfo(string str)
    {
        // Single quotes are doubled so the term stays inside the literal; a null term concatenates
        // as empty, giving '%%', which matches every approved title.
        string sql = "select * from [027_InfoList] where InfoTitle like '%" + (str == null ? str : str.Replace("'", "''")) + "%' and InfoState=1 order by Id desc";
        return ba.ExecuteSqlToTable(sql);
    }

    ///<summary>
    ///浏览次数,一天点击次数
    ///</summary>
    public int UpdateClickORDay(int id, string type)
    {
        // 创建创建行
        DataRow dr;
        Random rd;
        // Any failure, including a missing row, lands in the catch and returns 0.
        try
        {
            //id字段对应的索引
            String str = "select * from [027_InfoList] where Id=" + id;

            //对应数据表和索引所需的数据的值
            dr = ba.ExecuteSqlToTable(str).Rows[0];

            if (type == "click")
            {
                return Convert.ToInt32(dr["InfoClick"]);
            }
            return Convert.ToInt32(dr["InfoDay"]);
        }
        catch
        {
            return 0;
        }
        finally
        {
            // Runs after the return value is read, so the returned count never includes this
            // increment of 1 to 7; it runs on both branches and even when the read failed.
            rd = new Random();
            //浏览次数随机增加
            ba.ExecuteSql("update [027_InfoList] set InfoClick=InfoClick+" + rd.Next(1, 8) + " where Id=" + id);
        }
    }

    ///<summary>
    ///查寻菜单文章目录MenuStr
    ///</summary>
    public string MenuStr(int id)
    {
        string sql = "select Name from [027_MenuList] where Id=" + id;
        DataTable dt = ba.ExecuteSqlToTable(sql);
        // Throws when no row matches or the query failed, since the table is then empty; ClassStr
        // and LocalStr behave the same.
        return dt.Rows[0][0].ToString();

    }

    ///<summary>
    ///查寻文章类目ClassStr
    ///</summary>
    public string ClassStr(int classid, int menu)
    {
        string sql = "select  Name from [027_ClassList] where Id=" + classid + " and MenuID=" + menu + "";
        DataTable dt = ba.ExecuteSqlToTable(sql);
        return dt.Rows[0][0].ToString();

    }

    ///<summary>
    ///查寻文章属性LocalStr
    ///</summary>
    public string LocalStr(int id)
    {
        string sql = "select Name from [027_InfoLocal] where Id=" + id;
        DataTable dt = ba.ExecuteSqlToTable(sql);
        return dt.Rows[0][0].ToString();
    }

    ///<summary>
    ///文章一天点击(一天一个人的点击次数)(可不理会)
    ///</summary>
    public string InfoDaySum(int id)
    {
        string sql = "select * from [InfoDay2] where Id=" + id;
        DataTable dt = ba.ExecuteSqlToTable(sql);
        if (dt.Rows.Count == 0)
        {
            return "";//没有这条信息
        }
        // Unlike the name lookups, a missing row returns an empty string instead of throwing.
        DataRow dr = dt.Rows[0];

        //拼接字符串 得到文章的ip地址 加上 对应日期
        return dr["ifs"].ToString() + " / " + dr["InfoDate"].ToString();
    }









}
