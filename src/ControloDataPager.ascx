<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ControloDataPager.ascx.cs" Inherits="EFDataPager.UserControls.ControloDataPager" %>

<asp:ImageButton ID="FirstPage" runat="server" ImageUrl="~/Images/First.png" AlternateText="First page" OnClick="FirstPage_Click" />
<asp:ImageButton ID="PreviousPage" runat="server" ImageUrl="~/Images/Previous.png" AlternateText="Previous page" OnClick="PreviousPage_Click" />
<asp:ImageButton ID="NextPage" runat="server" ImageUrl="~/Images/Next.png" AlternateText="Next page" OnClick="NextPage_Click" />
<asp:ImageButton ID="LastPage" runat="server" ImageUrl="~/Images/Last.png" AlternateText="Last page" OnClick="LastPage_Click" />
