/*
 * Wraps one lazily created SQL Server connection and turns a table name plus a Hashtable into
 * insert or update text. Open builds the connection on first use and opens it when closed;
 * ExecuteSql and ExecuteSqlToTable each call Open and close in finally, so callers never manage
 * the connection. Insert and Update return ExecuteSql's success flag.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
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
        // Read once per instance; a missing key leaves the string null, and the failure then
        // surfaces in Open, which the execute methods call outside their try blocks.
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
        // An empty Hashtable returns true without touching the database.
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
            // Values go in as raw text, so string values must already carry their own quotes, for
            // example from StringStr.GetQuotedString; key and value come from the same entry, so
            // pairs stay aligned although Hashtable order is not fixed. Example: {Title:"'a'",
            // Id:1} can give "Insert into T(Title,Id)values('a',1)".
            str += ict.Value.ToString();
            count++;
        }
        insertstr += ")";
        str += ")";


        //@通过sql语句执行类 执行操作@
        string sql = "Insert into " + TableName + insertstr + str;
        return ExecuteSql(sql);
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
        return ExecuteSql(sql);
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
            // Any exception becomes false, and finally still closes the connection.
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
            // On failure the empty or partly filled table is returned, so callers cannot tell an
            // error from a query with no rows.
            return dt;
        }
        finally
        {
            Close();
        }

    }
}
