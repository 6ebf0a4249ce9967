<%@ Page Language="C#" Inherits="Product_CusCUD" %>
<html>
<head><title>Customer contact</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="pnlCRD" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlIndustryType" runat="server">
                <asp:RadioButtonList ID="rbIndustry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbIndustry_SelectedIndexChanged" RepeatDirection="Horizontal">
                    <asp:ListItem Value="trader">Trader</asp:ListItem>
                    <asp:ListItem Value="supplier">Supplier</asp:ListItem>
                    <asp:ListItem Value="manufac">Manufacturer</asp:ListItem>
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:UpdateProgress ID="pr" runat="server">
                <ProgressTemplate>Loading...</ProgressTemplate>
            </asp:UpdateProgress>
            <asp:Panel ID="pnlAdd" runat="server">
                <asp:Label ID="lblDate" runat="server" /> <asp:TextBox ID="txtDate" runat="server" />
                <ajax:CalendarExtender ID="txtDateEntender" runat="server" TargetControlID="txtDate" /><br />
                <asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtNameMs" runat="server" /><br />
                <asp:Label ID="lblIndustry" runat="server" />
                <asp:DropDownList ID="drpIndustry" runat="server" AppendDataBoundItems="true" OnSelectedIndexChanged="drpIndustry_SelectedChanged">
                    <asp:ListItem />
                </asp:DropDownList><br />
                <asp:Label ID="lblStreet" runat="server" /> <asp:TextBox ID="txtStreet" runat="server" /><br />
                <asp:Label ID="lblLocation" runat="server" /> <asp:TextBox ID="txtLocation" runat="server" /><br />
                <asp:Label ID="lblCity" runat="server" /> <asp:TextBox ID="txtCity" runat="server" /><br />
                <asp:Label ID="lblZip" runat="server" /> <asp:TextBox ID="txtZip" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtZip" ValidationExpression="\d+" ErrorMessage="Zipcode takes digits only" /><br />
                <asp:Label ID="lblState" runat="server" /> <asp:TextBox ID="txtState" runat="server" /><br />
                First name <asp:TextBox ID="txtFirstname" runat="server" />
                Middle name <asp:TextBox ID="txtMiddlename" runat="server" />
                Last name <asp:TextBox ID="txtLastname" runat="server" /><br />
                Mobile <asp:TextBox ID="txtMobileC" runat="server" />
                <ajax:FilteredTextBoxExtender ID="mobileFilter" runat="server" TargetControlID="txtMobileC" />
                <asp:RegularExpressionValidator ID="MobileValidation" runat="server" ControlToValidate="txtMobileC" ValidationExpression="\d{10}" ErrorMessage="Mobile takes ten digits" /><br />
                <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" CausesValidation="false" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
