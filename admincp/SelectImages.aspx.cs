/*
 * Lists stored images in a picker filtered by description text and image category. The id query
 * value sets the starting category. A value of 0 leaves the category list free at All categories;
 * 2, 3 and any other value query a fixed category id, set the list to a fixed position and disable
 * it. dls_Images_ItemDataBound builds each item's preview, browse link and select link, and
 * btn_Search_Click rebinds the list with the current text and selected category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_SelectImages : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Select Image";
        if (!IsPostBack)
        {
            ddl_IG_ID.DataSource = fn.sp_ImageCategory_SelectAll();
            ddl_IG_ID.DataTextField = "IG_Name";
            ddl_IG_ID.DataValueField = "IG_ID";
            ddl_IG_ID.DataBind();
            // The -1 entry sits at index 0, so the bound categories start at index 1; the fixed
            // SelectedIndex values below rely on that order.
            ddl_IG_ID.Items.Insert(0, new ListItem("All categories", "-1"));

            // The id parameter is read without a null check, so it must be present or Equals
            // throws.
            if (Request.QueryString["id"].Equals("0"))
            {
                // On the first load txt_IM_Description is empty, so the initial list filters only
                // by category, and with All categories selected that category is -1.
                dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
                dls_Images.DataBind();
                hint.Visible = false;
            }
            else if (Request.QueryString["id"].Equals("2"))
            {
                dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text,4);
                dls_Images.DataBind();
                // The disabled list is set to index 2 while the query uses category id 4; the two
                // are set independently of each other.
                ddl_IG_ID.SelectedIndex = 2;
                ddl_IG_ID.Enabled = false;
            }
            else if (Request.QueryString["id"].Equals("3"))
            {
                dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, 13);
                dls_Images.DataBind();
                ddl_IG_ID.SelectedIndex = 1;
                ddl_IG_ID.Enabled = false;
            }
            else
            {
                dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text,2);
                dls_Images.DataBind();
                ddl_IG_ID.SelectedIndex = 3;
                ddl_IG_ID.Enabled = false;
            }
        }
    }
    protected void dls_Images_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {

            Label img2 = (Label)e.Item.FindControl("img2");
            // The button is written as literal HTML through the label, so the runat and id inside
            // it have no server effect; its title carries the address of the file's BigThumb copy.
            img2.Text = "<input runat=\"server\" id=\"img2\" class=\"tTip\" type=\"button\" value=\"b\" title=http://www.shop.example/uploads/BigThumb/" + DataBinder.Eval(e.Item.DataItem, "IM_File").ToString() + "  style =\"background : url(images/Link.png) no-repeat; border: solid 0px; width :22px; height :22px\" />";
            Image img_IM_File = (Image)e.Item.FindControl("img_IM_File");
            img_IM_File.ImageUrl = "~/uploads/" + DataBinder.Eval(e.Item.DataItem, "IM_File").ToString();
            HyperLink HL_Browse = (HyperLink)e.Item.FindControl("HL_Browse");
            HL_Browse.NavigateUrl = "~/uploads/" + DataBinder.Eval(e.Item.DataItem, "IM_File").ToString();
            HyperLink HL_Select = (HyperLink)e.Item.FindControl("HL_Select");

            // The file name goes into a javascript: URL inside single quotes, so clicking the link
            // hands it to ClooseME.
            HL_Select.NavigateUrl = "javascript:ClooseME('" + DataBinder.Eval(e.Item.DataItem, "IM_File").ToString() + "');";

        }
    }
    /// <summary>
    /// Both branches run the same query with the list's selected value; in the locked modes that is
    /// whatever entry the preset index points at, kept on postback.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["id"].Equals("0"))
        {
            dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
            dls_Images.DataBind();
        }
        else
        {
            dls_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
            dls_Images.DataBind();
        }
    }
}
