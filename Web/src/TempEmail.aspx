<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TempEmail.aspx.cs" Inherits="Web.TempEmail" %>
<html>
<head>
    <title>草稿箱</title>
    <%= LinkCss %>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvTemp" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:HyperLinkField HeaderText="主题" DataTextField="Subject" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="Index.aspx?id={0}" />
                <asp:BoundField HeaderText="收件人" DataField="SendTo" />
            </Columns>
        </asp:GridView>
        <a href="Index.aspx">写邮件</a>
    </form>
</body>
</html>
