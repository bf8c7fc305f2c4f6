<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.Service" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>在线客服</h2>
</asp:Content>
