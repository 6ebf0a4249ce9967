<%@ Page Language="C#" Inherits="Product_CustomerDsp" %>
<html>
<head><title>Customers</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="pnlGrid" runat="server">
        <asp:DataGrid ID="DgCust" runat="server" AutoGenerateColumns="false" OnItemCommand="DgCust_ItemCommand">
            <Columns>
                <asp:BoundColumn DataField="client_id" HeaderText="Id" />
                <asp:BoundColumn DataField="comp" HeaderText="M/s" />
                <asp:BoundColumn DataField="industry" HeaderText="Industry" />
                <asp:BoundColumn DataField="city" HeaderText="City" />
                <asp:BoundColumn DataField="clientcontact" HeaderText="Mobile" />
                <asp:ButtonColumn CommandName="QUOTE" Text="Quote" />
                <asp:ButtonColumn CommandName="EDIT" Text="Edit" />
                <asp:ButtonColumn CommandName="DELETE" Text="Delete" />
            </Columns>
        </asp:DataGrid>
    </asp:Panel>
</form>
</body>
</html>
