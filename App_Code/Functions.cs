using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

/// <summary>
/// The site's data access on SQLite (App_Data/site.db, made from App_Data/schema.sql when missing):
/// one method for each call the pages make.
/// </summary>
public class Functions
{
    static readonly object dbLock = new object();

    public Functions()
    {
        lock (dbLock)
        {
            if (!File.Exists(HttpRuntime.AppDomainAppPath + "App_Data/site.db"))
                Execute(File.ReadAllText(HttpRuntime.AppDomainAppPath + "App_Data/schema.sql"));
        }
    }

    #region Database

    SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
    {
        SqliteCommand cmd = new SqliteCommand(sql, connection);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        return cmd;
    }

    SqliteConnection Open()
    {
        SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["site"].ConnectionString);
        connection.Open();
        return connection;
    }

    DataTable Table(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open())
        {
            DataTable table = new DataTable();
            new SqliteDataAdapter(Command(connection, sql, values)).Fill(table);
            return table;
        }
    }

    DataRow Row(string sql, params object[] values)
    {
        DataTable table = Table(sql, values);
        return table.Rows.Count > 0 ? table.Rows[0] : null;
    }

    int Execute(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open()) return Command(connection, sql, values).ExecuteNonQuery();
    }

    #endregion

    #region Admin

    public bool CheckAdmin(string user, string password)
    {
        return Row("SELECT 1 FROM Admins WHERE UserName = @p0 AND Password = @p1", user, password) != null;
    }

    public string GetAdmin(string user)
    {
        DataRow dr = Row("SELECT UserName FROM Admins WHERE UserName = @p0", user);
        return dr == null ? "" : dr["UserName"].ToString();
    }

    public void UpdateAdminPass(string password)
    {
        Execute("UPDATE Admins SET Password = @p0 WHERE UserName = @p1", password, HttpContext.Current.User.Identity.Name);
    }

    #endregion
}
