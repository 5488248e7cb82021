<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UpdateStaticPage.aspx.cs" Inherits="admincp_UpdateStaticPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
  <!-- #include file="Popup.inc" -->
</head>
<body>
<form id="form1" runat="server">
  <p>Name: <asp:TextBox ID="txt_CD_EDataTypeName" runat="server" /></p>
  <p>Text: <asp:TextBox ID="txt_CD_EDataTypeText" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=0">Select picture</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</form>
</body>
</html>
