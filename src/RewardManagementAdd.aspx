<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RewardManagementAdd.aspx.cs" Inherits="RewardManagementAdd" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Reward</title>
    <script type="text/javascript">
        function ShowTypeProduct() { document.getElementById("divProduct").style.display = ""; }
        function ShowTypeHiden() { document.getElementById("divList").style.display = "none"; }
        function ShowTypeshow() { document.getElementById("divList").style.display = ""; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <a href="../Main.aspx"><asp:Label ID="lbBack" runat="server" /></a>
        <h2><asp:Label ID="lbHeader" runat="server" /></h2>
        <asp:Label ID="Label2" runat="server" />
        <input type="radio" name="ckRdoPromo" value="1" onclick="ShowTypeProduct();" /><asp:Label ID="Label3" runat="server" />
        <div id="divProduct">
            <asp:DropDownList ID="ddlProductLevel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProductLevel_SelectedIndexChanged" />
            <asp:DropDownList ID="ddlProGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProGroup_SelectedIndexChanged" />
            <asp:DropDownList ID="ddlProDept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProDept_SelectedIndexChanged" />
        </div>
        <div id="divList">
            <asp:LinkButton ID="LinkButtonSelectPro" runat="server" Text="Select All" OnClick="LinkButtonSelectPro_Click" />
            <asp:LinkButton ID="LinkButtonClearPro" runat="server" Text="Clear" OnClick="LinkButtonClearPro_Click" />
            <asp:GridView ID="GvProduct" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvProduct_RowDataBound">
                <Columns>
                    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckID" runat="server" /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="ProductID" />
                    <asp:BoundField DataField="ProductCode" />
                    <asp:BoundField DataField="ProductGroupName" />
                    <asp:BoundField DataField="ProductDeptName" />
                    <asp:BoundField DataField="ProductName" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="bntOk" runat="server" OnClick="bntOk_Click" />
        </div>
    </form>
    <script type="text/javascript"><%= scpRadio %></script>
</body>
</html>
