<%@ Page Language="C#" Inherits="Product_Default" %>
<html>
<head><title>Products</title></head>
<body>
<form id="form1" runat="server">
    <asp:Button ID="btnCreatePrd" runat="server" Text="Create product" />
    <asp:Button ID="btnUpdatePrd" runat="server" Text="Update product" />
    <asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
    <asp:Label ID="lbl" runat="server" EnableViewState="false" />
    <asp:Panel ID="pnlCreatePrd" runat="server">
        Name <asp:TextBox ID="txtProductName" runat="server" />
        Description <asp:TextBox ID="txtProductDesc" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="CreateProductPopUp" runat="server" TargetControlID="btnCreatePrd" PopupControlID="pnlCreatePrd" CancelControlID="btnCancel" />
    <asp:Panel ID="pnlUpdatePrd" runat="server">
        Name <asp:TextBox ID="txtUPrdName" runat="server" />
        Description <asp:TextBox ID="txtUPrdDescription" runat="server" />
        <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnCancelUpdate" runat="server" Text="Cancel" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="UpdateProductPopUp" runat="server" TargetControlID="btnUpdatePrd" PopupControlID="pnlUpdatePrd" CancelControlID="btnCancelUpdate" />
</form>
</body>
</html>
