<%@ Page Language="C#" AutoEventWireup="true" CodeFile="InsertAds.aspx.cs" Inherits="admincp_InsertAds" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Ads</title>
  <!-- #include file="Popup.inc" -->
</head>
<body>
<form id="form1" runat="server">
  <p>URL: <asp:TextBox ID="txt_Url" runat="server" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=2">Select picture</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Insert" runat="server" Text="Save" OnClick="btn_Insert_Click" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
