/*
 * Tests picture upload end to end through the admin pages: saving, thumbnail size, rejection of
 * non-pictures, search in the picker and use as gallery images. Upload posts a picture with a
 * unique description, then searches the picker for it and takes the stored file name from the
 * first result. The later tests reuse that name as the image value of other forms.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ImageTests
{
    /// <summary>Uploads tests/picture.png (1000 x 400) in the category; returns the stored file name.</summary>
    static string Upload(Browser b, string category, string description)
    {
        b.Get("admincp/ImageDepository.aspx");
        b.Post("btn_Save", ("fil_IM_File", "picture.png", File.ReadAllBytes(Browser.Root + "tests/picture.png")),
            ("ddl_IG_ID", category), ("txt_IM_Description", description));
        Assert.Contains("has been saved successfully", b.Html);
        b.Get("admincp/SelectImages.aspx?id=0");
        b.Post("btn_Search", ("txt_IM_Description", description));
        // Because the description is unique, the first match in the narrowed list is the file just
        // uploaded.
        return Regex.Match(b.Html, @"ClooseME\(&#39;([^&]+)&#39;\)").Groups[1].Value;
    }

    [Fact]
    public void UploadedPictureIsListedInItsCategoryWithAThumbnailThatFits()
    {
        Browser b = Browser.SignedIn();
        string description = "ad " + Guid.NewGuid();
        string file = Upload(b, "4", description);
        // The test expects category 4 to save under kind 2.
        Assert.StartsWith("2_", file);
        Assert.Contains(description, b.Get("admincp/SelectImages.aspx?id=2"));
        Assert.Contains(file, b.Html);
        Assert.DoesNotContain(file, b.Get("admincp/SelectImages.aspx?id=1"));
        Assert.Equal(File.ReadAllBytes(Browser.Root + "tests/picture.png"), b.Bytes("uploads/" + file));
        byte[] thumb = b.Bytes("uploads/BigThumb/" + file);
        // PNG stores width and height big-endian in bytes 16-19 and 20-23. The low two bytes of
        // each are enough here, and 1000 x 400 halved gives 500 x 200.
        Assert.Equal((500, 200), ((thumb[18] << 8) | thumb[19], (thumb[22] << 8) | thumb[23]));
    }

    [Fact]
    public void FileThatIsNotAPictureShowsTheErrorAndIsNotStored()
    {
        Browser b = Browser.SignedIn();
        string description = "text " + Guid.NewGuid();
        b.Get("admincp/ImageDepository.aspx");
        // These bytes fail to decode as an image even though the name ends in .png.
        b.Post("btn_Save", ("fil_IM_File", "notes.png", "just text"u8.ToArray()), ("ddl_IG_ID", "4"), ("txt_IM_Description", description));
        Assert.Contains("The file is not a picture.", b.Html);
        // A failed upload adds no row, so the unrestricted picker does not list the description.
        Assert.DoesNotContain(description, b.Get("admincp/SelectImages.aspx?id=0"));
    }

    [Theory]
    [InlineData("0")]
    [InlineData("2")]
    public void SearchByDescriptionNarrowsThePickersList(string picker)
    {
        Browser b = Browser.SignedIn();
        string tag = Guid.NewGuid().ToString();
        Upload(b, "4", "first " + tag);
        Upload(b, "4", "second " + tag);
        b.Get("admincp/SelectImages.aspx?id=" + picker);
        // The br tag after the description shows that the matching row itself is rendered, not
        // just an echo of the search box.
        Assert.Contains("second " + tag + "<br />", b.Post("btn_Search", ("txt_IM_Description", "second " + tag)));
        Assert.DoesNotContain("first " + tag, b.Html);
    }

    [Fact]
    public void GalleryNeedsACoverAndThenTakesPictures()
    {
        Browser b = Browser.SignedIn();
        string name = "gallery " + Guid.NewGuid(), file = Upload(b, "13", name);
        b.Get("admincp/AddGalaryType.aspx");
        // The first post has no cover name in TextBox1, so the page refuses it; the second post
        // supplies the uploaded file and succeeds.
        Assert.Contains("You should select Gallery Cover Image", b.Post("btn_Save", ("txt_GT_EName", name)));
        Assert.Contains("Photo Gallery Added Successfully", b.Post("btn_Save", ("txt_GT_EName", name), ("TextBox1", file)));

        // The gallery id is not shown on the page, so it is read from the database by the unique
        // name.
        b.Get("admincp/AddGallery.aspx?id=" + Browser.Sql("SELECT GT_ID FROM GallaryType WHERE GT_EName = @p0", name));
        Assert.Contains(name, b.Html);
        Assert.Contains("Please select the image", b.Post("btn_Save", ("txt_G_EName", "no picture")));
        Assert.Contains("Image Added successfully", b.Post("btn_Save", ("txt_G_EName", "with picture"), ("TextBox1", file)));
        // Exactly one Gallery row confirms that the refused post stored nothing.
        Assert.Equal(1L, Browser.Sql("SELECT COUNT(*) FROM Gallery WHERE G_File = @p0", file));
    }
}
