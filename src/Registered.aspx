<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.Registered" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <form id="Form1" runat="server">
        <table>
            <tr><td>账号</td><td><input type="text" id="uname" runat="server" /></td></tr>
            <tr><td>密码</td><td><input type="password" id="passwordText" runat="server" /></td></tr>
            <tr><td>性别</td><td><input type="radio" id="xk1" name="sex" runat="server" />男
                <input type="radio" id="xk2" name="sex" runat="server" />女</td></tr>
            <tr id="rnameRow" runat="server"><td>推荐人</td><td><input type="text" id="rname" runat="server" />
                <span id="spRename" runat="server">*必填</span></td></tr>
        </table>
        <asp:Button ID="butSubmit" runat="server" Text="注册" OnClick="butSubmit_Click" />
    </form>
</asp:Content>
