// The controls of RewardManagementAdd.aspx that its code-behind uses.
public partial class RewardManagementAdd
{
    protected global::System.Web.UI.WebControls.Label lbBack;
    protected global::System.Web.UI.WebControls.Label lbHeader;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.DropDownList ddlProductLevel;
    protected global::System.Web.UI.WebControls.DropDownList ddlProGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddlProDept;
    protected global::System.Web.UI.WebControls.GridView GvProduct;
    protected global::System.Web.UI.WebControls.Button bntOk;
}
