/*
 * Holds one administrator record as five plain values, each exposed through a property that reads
 * or writes its backing field with no checks, so null or empty strings pass through unchanged. The
 * creation date is kept as a string rather than a date type, and nothing here touches the
 * database.
 */
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class AdminUser
{
    #region 数据定义

    private int _Id;
    private string _UserName;
    private string _UserPass;
    private string _Competence;
    private string _CreateDate;

    //摘要 
    //权限不足 和区分不同的管理人员
    public int Id
    {
        get
        {
            return _Id;
        }
        set
        {
            _Id = value;
        }
    }

    public string UserName
    {
        get
        {
            return _UserName;
        }
        set
        {
                _UserName = value;
        }
    }

    public string UserPass
    {
        get
        {
            return _UserPass;
        }
        set
        {
            _UserPass = value;
        }
    }

    public string Competence
    {
        get
        {
            return _Competence;
        }
        set
        {
            _Competence = value;
        }
    }

    public string CreateDate
    {
        get
        {
            return _CreateDate;
        }
        set
        {
            _CreateDate = value;
        }
    }


    #endregion
}
