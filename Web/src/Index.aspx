<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Web.Index" %>
<html>
<head>
    <title>写邮件</title>
    <%= LinkCss %>
    <%= CommonScript %>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblWelcome" runat="server" />
        <a href="TempEmail.aspx">草稿箱</a>
        <table>
            <tr><td>发件服务器：</td><td><asp:TextBox ID="txtFrom" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>收件人：</td><td>
                <asp:TextBox ID="txtTo" runat="server" Width="400px" />
                <asp:ImageButton ID="btnSearch" runat="server" ImageUrl="Search.gif" Width="20px" Height="20px" BorderWidth="1px"
                    AlternateText="查找" ToolTip="查找玩家" CausesValidation="false" OnClick="btnSearch_Click" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTo" ErrorMessage="请填写收件人" /></td></tr>
            <tr><td>收件人类型：</td><td>
                <asp:RadioButtonList ID="rbtlType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1" Selected="True">电子邮件地址</asp:ListItem>
                    <asp:ListItem Value="2">游戏账号</asp:ListItem>
                </asp:RadioButtonList></td></tr>
            <tr><td>主题：</td><td>
                <asp:TextBox ID="txtSubject" runat="server" Width="400px" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSubject" ErrorMessage="请填写主题" /></td></tr>
            <tr><td>正文：</td><td>
                <asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Width="400px" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBody" ErrorMessage="请填写正文" /></td></tr>
            <tr><td>附件：</td><td><input type="file" id="fnAttachment" runat="server" />
                <asp:Label ID="lblAttachment" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnSend" runat="server" Text="发送" OnClick="btnSend_Click" />
                <asp:Button ID="btnSave" runat="server" Text="存稿" OnClick="btnSave_Click" />
                <asp:Label ID="lblMsg" runat="server" />
                <asp:Button ID="btnCSend" runat="server" Text="继续写信" Visible="false" CausesValidation="false" OnClick="btnCSend_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
