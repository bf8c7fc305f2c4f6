<%@ Page Language="C#" Inherits="OfficialWap.Web.Registered01" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title><%= title %></title>
</head>
<body>
    <h1><%= webName %></h1>
    <form id="Form1" runat="server">
        <p>账号 <input type="text" id="uname" runat="server" /></p>
        <p>密码 <input type="password" id="passwordText" runat="server" /></p>
        <p>性别 <input type="radio" id="proxyRadio" name="sex" runat="server" />男
            <input type="radio" id="memberRadio" name="sex" runat="server" />女</p>
        <input type="hidden" id="rname" runat="server" />
        <input type="hidden" id="uidhidden" runat="server" />
        <asp:Button ID="butSubmit" runat="server" Text="注册" OnClick="butSubmit_Click" />
    </form>
</body>
</html>
