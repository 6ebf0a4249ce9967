<%@ Page Language="C#" Inherits="Product_Process" %>
<html>
<head><title>Quotation</title></head>
<body>
<form id="form1" runat="server">
    To <asp:Label ID="lblTo" runat="server" />
    Ref <asp:Label ID="lblRef" runat="server" />
    Product <asp:Label ID="lblPrd" runat="server" />
    <asp:Button ID="btnPrdSelect" runat="server" Text="Select product" />
    <asp:Button ID="btnPrice" runat="server" Text="Price" />
    <asp:Button ID="btnPrdTOC" runat="server" Text="Generate quotation" OnClick="btnPrdTOC_Click" />
    <asp:Panel ID="pnlCreateQut" runat="server">
        <asp:DropDownList ID="drpProduct" runat="server" />
        <asp:Button ID="btnCreate" runat="server" Text="Create" OnClick="btnCreate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="CreatePopup" runat="server" TargetControlID="btnPrdSelect" PopupControlID="pnlCreateQut" CancelControlID="btnCancel" />
    <asp:Panel ID="pnlGridCD" runat="server">
        Bill <asp:Label ID="lblsno" runat="server" />
        Description <asp:TextBox ID="txtdesc" runat="server" />
        Quantity <asp:TextBox ID="txtquantity" runat="server" />
        Price <asp:TextBox ID="txtprice" runat="server" />
        <asp:Button ID="txtsubmit" runat="server" Text="Add" OnClick="txtsubmit_Click" />
        <asp:Button ID="txtcanel" runat="server" Text="Close" />
        <asp:Label ID="lbl" runat="server" EnableViewState="false" />
        <asp:GridView ID="grdBill" runat="server" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="PrdPrice" runat="server" TargetControlID="btnPrice" PopupControlID="pnlGridCD" CancelControlID="txtcanel" />
</form>
</body>
</html>
