<%@ Page Language="C#" Inherits="Product_HoPdf" %>
<html>
<head><title>Quotation report</title></head>
<body>
    <CR:CrystalReportViewer ID="rptViewer" runat="server" />
</body>
</html>
