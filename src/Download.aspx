<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.Download" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="qRCodeImg" runat="server" />
</asp:Content>
