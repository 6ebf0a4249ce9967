<%@ Page Language="C#" Inherits="Product_CusRep" %>
<html>
<head><title>Customer report</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="pnlUpdate" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlOption" runat="server">
                <asp:Label ID="lbl1" runat="server" Text="Filter by" />
                <asp:RadioButtonList ID="optFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="optFilter_SelectedIndexChanged" RepeatDirection="Horizontal">
                    <asp:ListItem Value="indust">Industry</asp:ListItem>
                    <asp:ListItem Value="location">Location</asp:ListItem>
                </asp:RadioButtonList>
                <asp:DropDownList ID="drpPopulate" runat="server" />
                <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
            </asp:Panel>
            <asp:UpdateProgress ID="pnlPrgs" runat="server">
                <ProgressTemplate>Loading...</ProgressTemplate>
            </asp:UpdateProgress>
            <asp:Panel ID="pnlResult" runat="server">
                <asp:GridView ID="gridResult" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="comp" HeaderText="M/s" />
                        <asp:BoundField DataField="industry" HeaderText="Industry" />
                        <asp:BoundField DataField="location" HeaderText="Location" />
                        <asp:BoundField DataField="city" HeaderText="City" />
                        <asp:BoundField DataField="clientcontact" HeaderText="Mobile" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnExport" runat="server" Text="Export to PDF" OnClick="btnExport_Click" />
</form>
</body>
</html>
