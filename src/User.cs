/*
 * Forwards inserts and updates to a new DataBase per call, so each call opens and closes its own
 * connection and returns DataBase's success flag.
 */
using System.Collections;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

///<summary>
///用户管理
///</summary>
public class User
{
    public User()
    {
    }

    ///<summary>
    ///添加用户
    ///添加信息
    ///</summary>
    public bool AddInfo(string TableName, Hashtable hash)
    {
        DataBase da = new DataBase();
        return da.Insert(TableName, hash);
    }
    ///<summary>
    ///更新信息
    ///</summary>
    public bool UpdateInfo(string TableName, Hashtable hash, int id)
    {
        DataBase da = new DataBase();
        return da.Update(TableName, hash, id);

    }
}
