/*
 * Static text helpers for building SQL literals and HTML output, plus salted password hashing.
 * GetPasswordHash and CheckPassword share one format, base64 salt, colon, base64 hash, so a value
 * stored from the first can be checked by the second.
 */
using System;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

///<summary>
///通用字符转换类
///</summary>

public class StringStr
{
    #region 单引号形成字符串过滤处理
    public StringStr()
    {
    }


    ///<summary>
    ///字符加上单引号
    ///</summary>
    public static string GetQuotedString(string pStr)
    {
        // 编出新的字符串将单引号替换成两个单引号
        string Sfilter = "'" + pStr.Replace("'", "''") + "'";

        // 将回车符旁边的 n 替换成 HTML中代表换行的标签 <br/>
        Sfilter = Sfilter.Replace("\n", "<br/>");

        return Sfilter;
    }


    ///<summary>
    ///将数据库中<br/>换成\n
    ///用于修改新闻的时候信息能完全写入数据库中
    ///</summary>
    public static string GetBrToN(string pstr)
    {
        // Reverses only the line-break step; the added outer quotes and doubled quotes are not
        // undone.
        string Sfilter = pstr.Replace("<br/>", "\n");
        return Sfilter;
    }
    #endregion

    ///<summary>
    ///将大字符转成小字符
    ///适用于 新闻首页列表长标题变短 避免撑坏排版
    ///</summary>
    public static string getStringToStr(string str, int sum)
    {
        // A negative sum passes this test and Substring then throws.
        if (str.Length > sum)
        {
            return str.Substring(0, sum);
        }
        return str;
    }


    ///<summary>
    ///给出 搜索的 字符串的在标题中的高亮显示区域
    ///</summary>
    public static string SearchTitleColor(string str, string RepStr)
    {
        // Matching is case-sensitive; an empty RepStr makes Replace throw ArgumentException.
        string FontStr = str.Replace(RepStr, "<font color=red>" + RepStr + "</font>");
        return FontStr;
    }


    ///<summary>
    ///密码加盐散列(PBKDF2),存为 盐:散列
    ///</summary>
    public static string GetPasswordHash(string password)
    {
        byte[] salt = new byte[16];
        System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(salt);
        return GetPasswordHash(password, salt);
    }

    private static string GetPasswordHash(string password, byte[] salt)
    {
        // PBKDF2 over SHA-256 with 10000 iterations yields 32 bytes; the random 16-byte salt makes
        // two hashes of one password differ.
        using (System.Security.Cryptography.Rfc2898DeriveBytes kdf = new System.Security.Cryptography.Rfc2898DeriveBytes(password, salt, 10000, System.Security.Cryptography.HashAlgorithmName.SHA256))
        {
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }
    }

    ///<summary>
    ///密码与存储的 盐:散列 是否相符
    ///</summary>
    public static bool CheckPassword(string password, string stored)
    {
        string[] parts = stored.Split(':');
        // Reuses the stored salt to rebuild the whole string and compares it to stored; input
        // without exactly two parts gives false, while an invalid base64 salt throws
        // FormatException.
        return parts.Length == 2 && GetPasswordHash(password, Convert.FromBase64String(parts[0])) == stored;
    }


    ///<summary>
    ///?日期字符串替换
    ///</summary>
    public static string DateStringRep(string str)
    {
        return str;
    }
}
