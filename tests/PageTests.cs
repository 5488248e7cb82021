/*
 * Tests the admin forms for agencies, clients, threads, ads, static pages, messages and comments
 * by adding a record through a page, finding its id with SQL, then reopening and re-posting the
 * edit form. Unique GUID names keep records apart across runs in the shared database. The XML
 * checks read the files written under the site root, and Xml returns "" when a file is absent, so
 * a missing file fails Contains but passes DoesNotContain.
 */
using Xunit;

public class PageTests
{
    static string Xml(string file) => File.Exists(Browser.Root + "xml/" + file) ? File.ReadAllText(Browser.Root + "xml/" + file) : "";

    [Fact]
    public void AgencyIsInItsFamilysXmlOnlyWhileActive()
    {
        Browser b = Browser.SignedIn();
        string name = "agency " + Guid.NewGuid();
        b.Get("admincp/AddAgencies.aspx");
        // "on" ticks the active box, and family 2 decides which XML file should list the agency.
        b.Post("btn_Save", ("txt_comp", name), ("Txt_country", "Egypt"), ("chk_E_Active", "on"), ("DDL_Famly", "2"), ("TextBox1", "logo.png"));
        Assert.Contains("colorbox.close()", b.Html);
        Assert.Contains(name, Xml("agencies2.xml"));
        // The agency must appear only in its own family's file, not in the other two.
        Assert.DoesNotContain(name, Xml("agencies1.xml") + Xml("agencies3.xml"));

        b.Get("admincp/AddAgencies.aspx?id=" + Browser.Sql("SELECT ID FROM Agencies WHERE Company_name = @p0", name));
        Assert.Contains("value=\"Egypt\"", b.Html);
        Assert.Contains("selected=\"selected\" value=\"2\"", b.Html);
        Assert.Contains("checked=\"checked\"", b.Html);
        Assert.Contains("src=\"../uploads/logo.png\"", b.Html);
        // The edit form's address is kept because the post may leave the browser on another page.
        string form = b.Url.ToString();
        // A null value unticks the active box, so the agency leaves every family file while its
        // row stays in the table.
        b.Post("btn_Save", ("txt_comp", name + " v2"), ("chk_E_Active", null));
        Assert.DoesNotContain(name, Xml("agencies1.xml") + Xml("agencies2.xml") + Xml("agencies3.xml"));
        Assert.Contains("value=\"" + name + " v2\"", b.Get(form));
        Assert.DoesNotContain("checked=\"checked\"", b.Html);
    }

    [Fact]
    public void ClientIsAddedUpdatedAndListedInCustomersXml()
    {
        Browser b = Browser.SignedIn();
        string name = "client " + Guid.NewGuid();
        b.Get("admincp/Addcustomers.aspx");
        // The client form has no active flag, so every client is exported.
        b.Post("btn_Save", ("txt_comp", name), ("Txt_description", "makes things"), ("TextBox1", "client.png"));
        Assert.Contains(name, Xml("customers.xml"));

        b.Get("admincp/Addcustomers.aspx?id=" + Browser.Sql("SELECT ID FROM Customers WHERE customer_name = @p0", name));
        Assert.Contains("value=\"makes things\"", b.Html);
        Assert.Contains("src=\"../uploads/client.png\"", b.Html);
        // Only the name is changed; the other fields are posted back with the values the form
        // already shows.
        b.Post("btn_Save", ("txt_comp", name + " v2"));
        Assert.Contains(name + " v2", Xml("customers.xml"));
    }

    [Fact]
    public void ThreadOfATypeIsAddedAndEdited()
    {
        Browser b = Browser.SignedIn();
        // The type in the query string picks the heading, so type 1 and type 2 show different
        // titles.
        Assert.Contains(">Add/Edit News<", b.Get("admincp/AddThread.aspx?type=1"));
        string name = "event " + Guid.NewGuid();
        b.Get("admincp/AddThread.aspx?type=2");
        Assert.Contains(">Add/Edit Events<", b.Html);
        b.Post("btn_Save", ("txt_E_Name", name), ("txt_E_Date", "2025/03/04"), ("txt_E_Desc", "all day"), ("chk_E_ShowInHome", "on"));
        Assert.Contains("colorbox.close()", b.Html);

        // The query also requires ET_ID 2 and E_Lang '2', which checks the type and language the
        // page stored.
        string form = "admincp/AddThread.aspx?type=2&id=" + Browser.Sql("SELECT E_ID FROM Events WHERE E_Name = @p0 AND ET_ID = 2 AND E_Lang = '2'", name);
        Assert.Contains("value=\"2025/03/04\"", b.Get(form));
        Assert.Contains("checked=\"checked\"", b.Html);
        Assert.Contains("all day</textarea>", b.Html);
        // Unticking ShowInHome with null must clear the checked state that the edit form shows.
        b.Post("btn_Save", ("txt_E_Date", "2025/05/06"), ("chk_E_ShowInHome", null));
        Assert.Contains("value=\"2025/05/06\"", b.Get(form));
        Assert.DoesNotContain("checked=\"checked\"", b.Html);
    }

    [Fact]
    public void AdNeedsAPictureThenIsAddedAndUpdated()
    {
        Browser b = Browser.SignedIn();
        string url = "http://ads.example/" + Guid.NewGuid();
        b.Get("admincp/InsertAds.aspx");
        // Without an image the page refuses the ad, and the count that follows proves no row was
        // written.
        Assert.Contains("Please Choose an Image ..", b.Post("btn_Insert", ("txt_Url", url)));
        Assert.Equal(0L, Browser.Sql("SELECT COUNT(*) FROM Ads WHERE url = @p0", url));
        Assert.Contains("saved successfully", b.Post("btn_Insert", ("txt_Url", url), ("TextBox1", "ad.png")));

        string form = "admincp/InsertAds.aspx?id=" + Browser.Sql("SELECT ID FROM Ads WHERE url = @p0", url);
        Assert.Contains("src=\"../uploads/ad.png\"", b.Get(form));
        // Both the url and the image change, and the edit form must show both new values.
        b.Post("btn_Insert", ("txt_Url", url + "/v2"), ("TextBox1", "ad2.png"));
        Assert.Contains("value=\"" + url + "/v2\"", b.Get(form));
        Assert.Contains("src=\"../uploads/ad2.png\"", b.Html);
    }

    [Fact]
    public void StaticPageIsAddedThenUpdatedAndShownAgain()
    {
        Browser b = Browser.SignedIn();
        string name = "page " + Guid.NewGuid();
        b.Get("admincp/UpdateStaticPage.aspx");
        b.Post("btn_Update", ("txt_CD_EDataTypeName", name), ("txt_CD_EDataTypeText", "About us"));
        Assert.Contains("colorbox.close()", b.Html);

        b.Get("admincp/UpdateStaticPage.aspx?id=" + Browser.Sql("SELECT CD_ID FROM CompanyData WHERE CD_EDataTypeName = @p0", name));
        Assert.Contains("About us</textarea>", b.Html);
        // TextBox1 carries the image file name, which the form shows back as an uploads path.
        b.Post("btn_Update", ("txt_CD_EDataTypeText", "About us, again"), ("TextBox1", "page.png"));
        Assert.Contains("About us, again</textarea>", b.Html);
        Assert.Contains("src=\"../uploads/page.png\"", b.Html);
    }

    [Fact]
    public void MessageAndCommentFromThePublicSiteAreShownEncoded()
    {
        Browser b = Browser.SignedIn();
        // The message is inserted directly with SQL, and the trailing SELECT makes ExecuteScalar
        // return the new row's id.
        object id = Browser.Sql("INSERT INTO ContactUs (CU_FullName, CU_Email, CU_Details) VALUES ('<b>Ann</b>', 'ann@mail.example', @p0); SELECT last_insert_rowid()", "Hello\n<i>there</i>");
        b.Get("admincp/MessageDetail.aspx?id=" + id);
        Assert.Contains("&lt;b&gt;Ann&lt;/b&gt;", b.Html);
        // The newline becomes a br tag, while the markup in the text stays HTML-encoded.
        Assert.Contains("Hello<br/>&lt;i&gt;there&lt;/i&gt;", b.Html);

        id = Browser.Sql("INSERT INTO Comments (C_Name, C_Date, C_Text) VALUES ('Bob', '2026-01-02 03:04:05', '<script>x</script>'); SELECT last_insert_rowid()");
        b.Get("admincp/ReadReply.aspx?id=" + id);
        Assert.Contains("&lt;script&gt;x&lt;/script&gt;", b.Html);
        // Only the year is checked, so the test does not depend on how the page formats the date.
        Assert.Contains("2026", b.Html);
    }
}
