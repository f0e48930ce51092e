<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="Web.Search" %>
<html>
<head>
    <title>查找玩家</title>
    <%= LinkCss %>
    <%= CommonScript %>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>游戏账号：</td><td><asp:TextBox ID="txtGameAccount" runat="server" /></td></tr>
            <tr><td>注册时间不早于：</td><td><asp:TextBox ID="txtRegisterTime" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtRegisterTime"
                    ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="日期格式如 2026-01-31" /></td></tr>
            <tr><td>离线时间不晚于：</td><td><asp:TextBox ID="txtOffLineTime" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtOffLineTime"
                    ValidationExpression="\d{4}-\d{1,2}-\d{1,2}" ErrorMessage="日期格式如 2026-01-31" /></td></tr>
            <tr><td>在线时长不少于：</td><td><input type="text" id="txtOnlineTime" runat="server" /></td></tr>
            <tr><td>等级不低于：</td><td><input type="text" id="txtUserRank" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnSearch" runat="server" Text="查找" OnClick="btnSearch_Click" />
                <asp:Button ID="btnReset" runat="server" Text="重置" CausesValidation="false" OnClick="btnCReset_Click" />
                <asp:Label ID="lblCMsg" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="gvEmail" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkid" value='<%# Eval("ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="GameAccount" HeaderText="游戏账号" />
                <asp:BoundField DataField="UserEmail" HeaderText="电子邮件" />
                <asp:BoundField DataField="RegisterTime" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="OffLineTime" HeaderText="离线时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="OnLineTime" HeaderText="在线时长" />
                <asp:BoundField DataField="UserRank" HeaderText="等级" />
            </Columns>
        </asp:GridView>
        <table id="tbSelect" runat="server" visible="false">
            <tr><td><asp:Button ID="btnSelect" runat="server" Text="选择" Visible="false" CausesValidation="false" OnClick="btnSelect_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
