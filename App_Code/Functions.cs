using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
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

    #region Images and galleries

    public DataTable sp_ImageCategory_SelectAll()
    {
        return Table("SELECT * FROM ImageCategory ORDER BY IG_ID DESC");
    }

    /// <summary>
    /// Saves the posted picture in folder under a new name that starts with kind, and a copy scaled
    /// down to fit width x height in folder + "BigThumb/"; returns the name. Throws when no file was
    /// posted or it is not a picture.
    /// </summary>
    public string imgValid(FileUpload file, int width, int height, string folder, int kind)
    {
        if (!file.HasFile) throw new Exception("Please choose a picture to upload.");
        System.Drawing.Image picture;
        try { picture = System.Drawing.Image.FromStream(file.PostedFile.InputStream); }
        catch (Exception) { throw new Exception("The file is not a picture."); }
        using (picture)
        {
            string name = kind + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName).ToLowerInvariant();
            Directory.CreateDirectory(folder + "BigThumb/");
            file.SaveAs(folder + name);
            double scale = Math.Min(1, Math.Min((double)width / picture.Width, (double)height / picture.Height));
            using (Bitmap thumb = new Bitmap(picture, Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale))))
                thumb.Save(folder + "BigThumb/" + name, picture.RawFormat);
            return name;
        }
    }

    public void sp_Images_Add(string description, string file, string category, string user)
    {
        Execute("INSERT INTO Images (IM_Description, IM_File, IG_ID, IM_User) VALUES (@p0, @p1, @p2, @p3)", description, file, category, user);
    }

    /// <summary>The pictures whose description contains the text, of the category, or of all for -1.</summary>
    public DataTable sp_Images_SelectAll(string description, int category)
    {
        return Table("SELECT * FROM Images WHERE IM_Description LIKE '%' || @p0 || '%' AND (@p1 = -1 OR IG_ID = @p1) ORDER BY IM_ID DESC", description, category);
    }

    public void sp_GallaryType_Add(string image, string name)
    {
        Execute("INSERT INTO GallaryType (GT_EImage, GT_EName) VALUES (@p0, @p1)", image, name);
    }

    public DataRow sp_GallaryType_SelectOne(long id)
    {
        return Row("SELECT * FROM GallaryType WHERE GT_ID = @p0", id);
    }

    public void sp_Gallery_add(string galleryId, string file, string name)
    {
        Execute("INSERT INTO Gallery (GT_ID, G_File, G_EName) VALUES (@p0, @p1, @p2)", galleryId, file, name);
    }

    #endregion
}
