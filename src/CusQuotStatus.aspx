<%@ Page Language="C#" Inherits="Product_CusQuotStatus" %>
<html>
<head><title>Quotation status</title></head>
<body><h1>Quotation status</h1></body>
</html>
