<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="Web.Register" %>
<html>
<head>
    <title>注册</title>
    <%= LinkCss %>
    <%= CommonScript %>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户名：</td><td><input type="text" id="txtRegName" runat="server" onblur="CheckName(this.value)" />
                <span id="spnName"></span></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><asp:TextBox ID="txtRePwd" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="注册" OnClick="btnAdd_Click" OnClientClick="return SamePassword()" /></td></tr>
        </table>
        <a href="Login.aspx">返回登录</a>
    </form>
</body>
</html>
