<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SelectImages.aspx.cs" Inherits="admincp_SelectImages" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
  <script>
    // Puts the chosen file into the opener's picture fields and closes this colorbox.
    function ClooseME(file) {
      var opener = parent.document;
      opener.getElementById("TextBox1").value = file;
      opener.getElementById("img_CD_Image").src = "../uploads/" + file;
      opener.getElementById("DivImage").style.display = "block";
      parent.$.fn.colorbox.close();
    }
  </script>
</head>
<body>
<form id="form1" runat="server">
  <asp:DropDownList ID="ddl_IG_ID" runat="server" />
  <asp:TextBox ID="txt_IM_Description" runat="server" />
  <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
  <asp:Label ID="hint" runat="server" Text="Only pictures of this category fit here." />
  <asp:DataList ID="dls_Images" runat="server" RepeatColumns="4" OnItemDataBound="dls_Images_ItemDataBound">
    <ItemTemplate>
      <asp:Image ID="img_IM_File" runat="server" Width="120" /><br />
      <%# Eval("IM_Description") %><br />
      <asp:Label ID="img2" runat="server" />
      <asp:HyperLink ID="HL_Browse" runat="server" Target="_blank" Text="View" />
      <asp:HyperLink ID="HL_Select" runat="server" Text="Select" />
    </ItemTemplate>
  </asp:DataList>
</form>
</body>
</html>
