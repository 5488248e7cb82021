<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Addcustomers.aspx.cs" Inherits="admincp_Addcustomers" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
  <!-- #include file="Popup.inc" -->
</head>
<body>
<form id="form1" runat="server">
  <h2><asp:Label ID="Label1" runat="server" Text="Add Client" /></h2>
  <p>Company: <asp:TextBox ID="txt_comp" runat="server" /></p>
  <p>Description: <asp:TextBox ID="Txt_description" runat="server" /></p>
  <p>URL: <asp:TextBox ID="Txt_url" runat="server" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=1">Select picture</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</form>
</body>
</html>
