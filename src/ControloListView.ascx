<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ControloListView.ascx.cs" Inherits="EFDataPager.UserControls.ControloListView" %>
<%@ Register Src="~/ControloDataPager.ascx" TagPrefix="uc" TagName="ControloDataPager" %>

<asp:ListView ID="listviewNoticias" runat="server">
    <LayoutTemplate>
        <div id="itemPlaceholder" runat="server"></div>
    </LayoutTemplate>
    <ItemTemplate>
        <h3><%# Eval("ID") %> - <%# Eval("Titulo") %></h3>
        <p><%# Eval("Descricao") %></p>
    </ItemTemplate>
</asp:ListView>
<uc:ControloDataPager ID="ControloDataPager1" runat="server" />
