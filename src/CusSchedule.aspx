<%@ Page Language="C#" Inherits="Product_CusSchedule" %>
<html>
<head><title>Customer schedule</title></head>
<body><h1>Customer schedule</h1></body>
</html>
