<%@ Page Language="C#" Inherits="Product_CusIndus" %>
<html>
<head><title>Industries</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="pnlUpdate" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlIndus" runat="server">
                No. <asp:Label ID="txtSno" runat="server" />
                Industry <asp:TextBox ID="txtIndus" runat="server" />
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </asp:Panel>
            <asp:UpdateProgress ID="pnlProg" runat="server">
                <ProgressTemplate>Saving...</ProgressTemplate>
            </asp:UpdateProgress>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
