<%@ Page Language="C#" %>
<%-- Stand-in for the back office's sign-in and reward list pages, which are not part of this code:
     it puts StaffID, RewardID and, when given, LangID and sql from the query string into the session,
     then opens the reward product page (with ?New=1 when New is given). --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["StaffID"] = Request.QueryString["StaffID"];
        Session["RewardID"] = Request.QueryString["RewardID"];
        if (Request.QueryString["LangID"] != null) Session["LangID"] = Request.QueryString["LangID"];
        if (Request.QueryString["sql"] != null) Session["sql"] = Request.QueryString["sql"];
        Response.Redirect("../src/RewardManagementAdd.aspx" + (Request.QueryString["New"] != null ? "?New=1" : ""));
    }
</script>
