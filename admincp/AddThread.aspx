<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddThread.aspx.cs" Inherits="admincp_AddThread" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
  <!-- #include file="Popup.inc" -->
  <link rel="stylesheet" href="../node_modules/jquery-ui/dist/themes/base/jquery-ui.min.css" />
  <script src="../node_modules/jquery-ui/dist/jquery-ui.min.js"></script>
  <script>$(function () { $("#txt_E_Date").datepicker({ dateFormat: "yy/mm/dd" }); });</script>
</head>
<body>
<form id="form1" runat="server">
  <h2><asp:Label ID="lbl_Title" runat="server" /></h2>
  <p>Title: <asp:TextBox ID="txt_E_Name" runat="server" /></p>
  <p>Date: <asp:TextBox ID="txt_E_Date" runat="server" /></p>
  <p>Brief: <asp:TextBox ID="txt_E_BriefDesc" runat="server" /></p>
  <p>Text: <asp:TextBox ID="txt_E_Desc" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></p>
  <p><asp:CheckBox ID="chk_E_ShowInHome" runat="server" Text="Show in home" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=0">Select picture</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</form>
</body>
</html>
