<%@ Page Language="C#" MasterPageFile="AdminMaster.master" AutoEventWireup="true" CodeFile="AddGallery.aspx.cs" Inherits="admincp_AddGallery" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2><asp:Label ID="lbl_GallaryName" runat="server" /></h2>
  <p>Picture name: <asp:TextBox ID="txt_G_EName" runat="server" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=3">Select image</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</asp:Content>
