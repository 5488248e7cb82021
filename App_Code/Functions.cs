/*
 * Provides the site's data access on SQLite plus two file outputs: uploaded pictures with
 * thumbnails, and XML exports of agencies and clients. Every query opens its own connection from
 * the "site" connection string, runs parameterized SQL and closes the connection before returning.
 * Arguments bind by position to @p0, @p1 and so on. The public methods are thin wrappers over
 * Table, Row and Execute. The constructor must finish first, because it builds the database from
 * the schema script when the file is absent.
 */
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
    /// <summary>
    /// Static, so it is shared by every instance and request; it serializes the exists check and
    /// the schema run, so a second caller waits and then checks the file again.
    /// </summary>
    static readonly object dbLock = new object();

    /// <summary>
    /// Runs on every construction, and pages build one per page instance, so the file check happens
    /// on each request.
    /// </summary>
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

    /// <summary>
    /// The caller owns the returned open connection and must dispose it; Table and Execute do this
    /// with using.
    /// </summary>
    SqliteConnection Open()
    {
        SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["site"].ConnectionString);
        connection.Open();
        return connection;
    }

    /// <summary>
    /// Fill copies the rows into the DataTable, which stays usable after the using block closes the
    /// connection.
    /// </summary>
    DataTable Table(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open())
        {
            DataTable table = new DataTable();
            new SqliteDataAdapter(Command(connection, sql, values)).Fill(table);
            return table;
        }
    }

    /// <summary>
    /// Returns the first row, or null when the query yields none; any further rows are ignored, and
    /// callers test for null.
    /// </summary>
    DataRow Row(string sql, params object[] values)
    {
        DataTable table = Table(sql, values);
        return table.Rows.Count > 0 ? table.Rows[0] : null;
    }

    /// <summary>
    /// Returns the affected row count; the callers here discard it, so an update that matches
    /// nothing passes silently.
    /// </summary>
    int Execute(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open()) return Command(connection, sql, values).ExecuteNonQuery();
    }

    #endregion

    #region Admin

    public bool CheckAdmin(string user, string password)
    {
        // Returns true only when a row matches both the user name and the password.
        return Row("SELECT 1 FROM Admins WHERE UserName = @p0 AND Password = @p1", user, password) != null;
    }

    public string GetAdmin(string user)
    {
        DataRow dr = Row("SELECT UserName FROM Admins WHERE UserName = @p0", user);
        // Returns "" rather than null when the user is not found.
        return dr == null ? "" : dr["UserName"].ToString();
    }

    public void UpdateAdminPass(string password)
    {
        // Changes the password of the signed-in user named by the current request, so it only
        // works inside an authenticated request.
        Execute("UPDATE Admins SET Password = @p0 WHERE UserName = @p1", password, HttpContext.Current.User.Identity.Name);
    }

    #endregion

    #region Images and galleries

    public DataTable sp_ImageCategory_SelectAll()
    {
        // Newest first, by descending id.
        return Table("SELECT * FROM ImageCategory ORDER BY IG_ID DESC");
    }

    /// <summary>
    /// Saves the posted picture in folder under a new name that starts with kind, and a copy scaled
    /// down to fit width x height in folder + "BigThumb/"; returns the name. Throws when no file was
    /// posted or it is not a picture.
    /// </summary>
    public string imgValid(FileUpload file, int width, int height, string folder, int kind)
    {
        // The page shows these exception messages; the tests expect "The file is not a picture."
        // for a text file.
        if (!file.HasFile) throw new Exception("Please choose a picture to upload.");
        System.Drawing.Image picture;
        // Decoding the posted stream both checks that the file is an image and supplies the
        // dimensions used for scaling.
        try { picture = System.Drawing.Image.FromStream(file.PostedFile.InputStream); }
        catch (Exception) { throw new Exception("The file is not a picture."); }
        using (picture)
        {
            // For example, kind 2 and "Photo.PNG" give "2_" + 32 hex digits + ".png". The
            // extension comes from the client's file name, not from the decoded format.
            string name = kind + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName).ToLowerInvariant();
            // CreateDirectory makes folder and its BigThumb subfolder in one call and does nothing
            // when they already exist.
            Directory.CreateDirectory(folder + "BigThumb/");
            file.SaveAs(folder + name);
            // The scale never exceeds 1, so small pictures keep their size. For a 1000 x 400
            // picture fitted into 500 x 300, the scale is min(0.5, 0.75) = 0.5, giving 500 x 200.
            double scale = Math.Min(1, Math.Min((double)width / picture.Width, (double)height / picture.Height));
            // Math.Max keeps a thin side from truncating to 0, which Bitmap rejects. For example,
            // 5000 x 1 scaled by 0.02 gives height 0.02, which becomes 1.
            using (Bitmap thumb = new Bitmap(picture, Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale))))
                thumb.Save(folder + "BigThumb/" + name, picture.RawFormat);
            return name;
        }
    }

    public void sp_Images_Add(string description, string file, string category, string user)
    {
        // The category string is stored as the row's IG_ID.
        Execute("INSERT INTO Images (IM_Description, IM_File, IG_ID, IM_User) VALUES (@p0, @p1, @p2, @p3)", description, file, category, user);
    }

    /// <summary>The pictures whose description contains the text, of the category, or of all for -1.</summary>
    public DataTable sp_Images_SelectAll(string description, int category)
    {
        // An empty description matches every row whose description is not null, and % or _ in the
        // text act as LIKE wildcards. A category of -1 makes the first test true, which switches
        // the category filter off.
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

    #region Agencies and clients

    public DataRow selectoneag(int id)
    {
        return Row("SELECT * FROM Agencies WHERE ID = @p0", id);
    }

    public void add_agenciy(string name, string image, string country, string description, string url, int family, string active)
    {
        Execute("INSERT INTO Agencies (Company_name, Company_image, Company_country, Company_description, Company_url, FAMILY, E_Active) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
            name, image, country, description, url, family, active);
    }

    public void update_agency(int id, string name, string image, string country, string description, string url, int family, string active)
    {
        // The id is listed first so that it binds to @p0 in the WHERE clause.
        Execute("UPDATE Agencies SET Company_name = @p1, Company_image = @p2, Company_country = @p3, Company_description = @p4, Company_url = @p5, FAMILY = @p6, E_Active = @p7 WHERE ID = @p0",
            id, name, image, country, description, url, family, active);
    }

    /// <summary>Writes xml/agencies&lt;family&gt;.xml with the active agencies of the family.</summary>
    public void write_agency_xml_file(int family)
    {
        // Family 2 writes agencies2.xml. Only rows with E_Active exactly '1' are included, so an
        // agency saved as inactive disappears from its file on the next write.
        WriteXml(Table("SELECT * FROM Agencies WHERE FAMILY = @p0 AND E_Active = '1' ORDER BY ID", family), "agency", "agencies" + family + ".xml");
    }

    public DataRow select_one_customer(int id)
    {
        return Row("SELECT * FROM Customers WHERE ID = @p0", id);
    }

    public void add_customer(string name, string image, string description, string url)
    {
        Execute("INSERT INTO Customers (customer_name, customer_image, customer_description, customer_url) VALUES (@p0, @p1, @p2, @p3)", name, image, description, url);
    }

    public void customer_update(int id, string name, string image, string description, string url)
    {
        Execute("UPDATE Customers SET customer_name = @p1, customer_image = @p2, customer_description = @p3, customer_url = @p4 WHERE ID = @p0", id, name, image, description, url);
    }

    /// <summary>Writes xml/customers.xml with every client.</summary>
    public void write_customers_xml_file()
    {
        // Rewritten in full on each call, so an updated client name replaces the old one.
        WriteXml(Table("SELECT * FROM Customers ORDER BY ID"), "customer", "customers.xml");
    }

    /// <summary>
    /// Setting TableName makes each row appear as an element with that name. The file goes under
    /// the application's xml folder, which is created when missing, and an existing file is
    /// overwritten.
    /// </summary>
    void WriteXml(DataTable table, string row, string file)
    {
        Directory.CreateDirectory(HttpRuntime.AppDomainAppPath + "xml");
        table.TableName = row;
        table.WriteXml(HttpRuntime.AppDomainAppPath + "xml/" + file);
    }

    #endregion

    #region Threads

    public string GetETypeName(int type)
    {
        DataRow dr = Row("SELECT ET_Name FROM EType WHERE ET_ID = @p0", type);
        // Returns "" for an unknown type.
        return dr == null ? "" : dr["ET_Name"].ToString();
    }

    public DataRow Events_SelectOne(long id, string type)
    {
        // Both id and type must match, so an existing id under another type returns null.
        return Row("SELECT * FROM Events WHERE E_ID = @p0 AND ET_ID = @p1", id, type);
    }

    public void Events_Add(string name, DateTime date, string briefDesc, string desc, string image, string showInHome, string type, string lang)
    {
        Execute("INSERT INTO Events (E_Name, E_Date, E_BriefDesc, E_Desc, E_Image, E_ShowInHome, ET_ID, E_Lang) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
            name, date, briefDesc, desc, image, showInHome, type, lang);
    }

    /// <summary>
    /// There is no type argument, so an update keeps the row's ET_ID.
    /// </summary>
    public void Events_Update(string id, string name, DateTime date, string briefDesc, string desc, string image, string showInHome, string lang)
    {
        Execute("UPDATE Events SET E_Name = @p1, E_Date = @p2, E_BriefDesc = @p3, E_Desc = @p4, E_Image = @p5, E_ShowInHome = @p6, E_Lang = @p7 WHERE E_ID = @p0",
            id, name, date, briefDesc, desc, image, showInHome, lang);
    }

    #endregion

    #region Ads, static pages, messages and comments

    public DataTable getAds(string id)
    {
        // Returns a table instead of a row, which is empty when no ad has that id.
        return Table("SELECT * FROM Ads WHERE ID = @p0", id);
    }

    public void InsertAds(string image, string url)
    {
        Execute("INSERT INTO Ads (image, url) VALUES (@p0, @p1)", image, url);
    }

    public void updateAds(string id, string image, string url)
    {
        Execute("UPDATE Ads SET image = @p1, url = @p2 WHERE ID = @p0", id, image, url);
    }

    public DataRow E_CompanyData_SelectOne(int id)
    {
        return Row("SELECT * FROM CompanyData WHERE CD_ID = @p0", id);
    }

    public void E_CompanyData_Update(int id, string name, string text, string image)
    {
        // As in the other updates, the id binds to @p0 and the fields bind from @p1.
        Execute("UPDATE CompanyData SET CD_EDataTypeName = @p1, CD_EDataTypeText = @p2, CD_Image = @p3 WHERE CD_ID = @p0", id, name, text, image);
    }

    public void sp_CompanyData_Add(string name, string text, string image)
    {
        Execute("INSERT INTO CompanyData (CD_EDataTypeName, CD_EDataTypeText, CD_Image) VALUES (@p0, @p1, @p2)", name, text, image);
    }

    public DataRow SP_ContactUs_SelectOne(int id)
    {
        // Returns null when the message does not exist.
        return Row("SELECT * FROM ContactUs WHERE CU_ID = @p0", id);
    }

    public DataRow sp_Comments_SelectOne(long id)
    {
        return Row("SELECT * FROM Comments WHERE C_ID = @p0", id);
    }

    #endregion
}
