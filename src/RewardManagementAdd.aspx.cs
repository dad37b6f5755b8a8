/*
 * Lets staff add products to the reward-point setting whose ID is held in Session["RewardID"]. On
 * the first request a shop dropdown is filled. Picking a shop fills the group dropdown, and
 * picking a group fills the dept dropdown. Picking a dept queries the matching products, drops
 * those already linked to the reward, and binds the rest to a checkbox grid. The add button
 * inserts one rewardpointproductsetting row per checked product, stamps the reward setting with
 * the staff ID, runs any SQL held in Session["sql"], then alerts and redirects. One MySQL
 * connection is opened in Page_Load, shared by every query, and closed in OnUnload; text is Thai
 * when LangID is 2 and English otherwise.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;
using BackOfficeClass.Configuration;
using System.Text.RegularExpressions;
using BackOfficeClass.Administrator;
using System.Data.SqlClient;


public partial class RewardManagementAdd : System.Web.UI.Page
{

    /// <summary>
    /// JavaScript that the event handlers build and pass to RegisterStartupScript. Each request
    /// gets a new page instance, so it starts empty and a handler that does not set it registers an
    /// empty script.
    /// </summary>
    public string script = "";
    public string scriptRadio = "";
    /// <summary>
    /// Assigned only on the first request, to JavaScript that checks the first ckRdoPromo radio and
    /// calls ShowTypeProduct.
    /// </summary>
    public string scpRadio = "";

    /// <summary>
    /// Reassigned in Page_Load on every request; all query methods and OnUnload use this one
    /// connection.
    /// </summary>
    private MySqlConnection objConn = new MySqlConnection();
    private CDBUtil objDB = new CDBUtil();
    private CCategory getDataInfo = new CCategory();


    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults to 2 (Thai) when the session has no language; every handler below reads LangID
        // again.
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 2;
        }

        int lang = Convert.ToInt32(Session["LangID"]);

        // Runs on postbacks too, so labels and grid headers are set before any event handler
        // fires.
        setLbTheme(lang);
        objConn = objDB.EstablishConnection();
        // The page needs Session["RewardID"]: calling ToString on a missing value throws here,
        // before any handler runs.
        string RewardID = Session["RewardID"].ToString();
        if (!IsPostBack)
        {
            
            // Only on the first request, so postbacks keep the dropdown choices restored from view
            // state instead of rebinding them.
            IntProductLevel();
          
            scpRadio = "document.getElementsByName(\"ckRdoPromo\")[0].checked = \"true\";ShowTypeProduct(); ";
       
        }

    }

    /// <summary>
    /// lang 2 gives Thai text and any other value gives English. Column indexes 1 to 5 must match
    /// the grid's column order; column 1 is the ID column that checkedProduct reads.
    /// </summary>
    protected void setLbTheme(int lang)
    {
        if (lang == 2)
        {
            lbBack.Text = "กลับหน้าหลัก";
            Label2.Text = "กำหนดสถานะ";
            Label3.Text = "สำหรับ สินค้า";
            lbHeader.Text = "สินค้าที่สามารถทำรายการ การให้แต้มสะสม";
            bntOk.Text = "เพิ่มรายการ";

 
            GvProduct.EmptyDataText = "ไม่พบข้อมูลที่ทำการค้นหา";
            GvProduct.Columns[1].HeaderText = "รหัส";
            GvProduct.Columns[2].HeaderText = "รหัส สินค้า";
            GvProduct.Columns[3].HeaderText = "กลุ่ม สินค้า";
            GvProduct.Columns[4].HeaderText = "หมวด สินค้า";
            GvProduct.Columns[5].HeaderText = "ชื่อรายการ สินค้า";


        }
        else
        {
            lbBack.Text = "Main Page";
            Label2.Text = "Status";
            Label3.Text = "Product";
            lbHeader.Text = "Reward Product List";
            bntOk.Text = "Add Product";

 
            GvProduct.EmptyDataText = "No data.";
            GvProduct.Columns[1].HeaderText = "ID";
            GvProduct.Columns[2].HeaderText = "Product Code";
            GvProduct.Columns[3].HeaderText = "Product Group";
            GvProduct.Columns[4].HeaderText = "Product Dept";
            GvProduct.Columns[5].HeaderText = "Product Name";

        }
    }

    /// <summary>
    /// Turns the selected items into a quoted, comma-separated list. For example, selected values A
    /// and C give "'A','C'"; with nothing selected the result is an empty string.
    /// </summary>
    private string ckCriteria(CheckBoxList objCK)
    {
        //Check Checkboxlist.SelectedItems 
        string strResult = "";

        foreach (ListItem item in objCK.Items)
        {
            if (item.Selected)
            {
                if (strResult == "")
                {
                    strResult = "'" + item.Value + "'";
                }
                else
                {
                    strResult = strResult + ",'" + item.Value + "'";
                }
            }
        }
        return strResult;
    }

    /// <summary>
    /// Builds a UNION of two queries. The first finds products through the shop, group and dept
    /// hierarchy. The second finds component products (materialid) of parent products with
    /// productset = 2, filtered by the component's own dept, group and shop. A level of "0" or
    /// empty adds no level filter, and a group or dept of "-2" (All) or empty adds no filter for
    /// it. Example: level "3", group "-2", dept "12" adds productlevelID = 3 and productDeptid = 12
    /// to both halves, but no group condition.
    /// </summary>
    private System.Data.DataTable getSQLProducts(string strProductLevel, string strGroup, string strGroupDept)
    {
        // Both halves select a level ID, every products column, then the group and dept names, so
        // their column lists line up as UNION requires; a change to one half must be mirrored in
        // the other.
        string strSQL = " select t1.productlevelID,t4.*,ProductGroupName,ProductDeptName  \r\n";
        strSQL += "from productlevel t1  \r\n";
        strSQL += "left join productgroup t2 on t1.productlevelID = t2.productlevelID  \r\n";
        strSQL += "left join productdept t3  on t2.productgroupid = t3.productgroupid  \r\n";
        strSQL += "left join products t4 on t3.productDeptid = t4.productdeptid  \r\n";
        strSQL += "where  t1.IsShop = 1 and t1.Deleted = 0 and  \r\n";
        strSQL += "t2.ProductGroupActivate = '1' and t2.deleted = 0 and  \r\n";
        strSQL += "t3.ProductDeptActivate = '1' and t3.deleted = 0 and  \r\n";
        strSQL += "t4.ProductActivate = '1' and t4.deleted = 0  \r\n";
        // Single quotes are stripped first, so a quoted value such as "'3'" is still accepted.
        // Convert.ToInt32 throws FormatException on any non-numeric value.
        if (strProductLevel.Replace("'", "") != "0" && strProductLevel != "")
        {
            strSQL = strSQL + "and t1.productlevelID = " + Convert.ToInt32(strProductLevel.Replace("'", "")) + "  \r\n";
        }
        if (strGroup != "" && strGroup != "-2")
        {
            strSQL = strSQL + "and t2.productgroupid = " + Convert.ToInt32(strGroup) + "  \r\n";
        }
        if (strGroupDept != "" && strGroupDept != "-2")
        {
            strSQL = strSQL + "and t3.productDeptid  =" + Convert.ToInt32(strGroupDept) + "  \r\n";
        }
        // UNION removes duplicate rows, so a product found by both halves with identical columns
        // is listed once.
        strSQL += " union \r\n";
        strSQL += " select t6.productlevelID,t3.*,ProductGroupName,ProductDeptName \r\n";
        strSQL += " from products t1 \r\n";
        strSQL += " left join productcomponent t2  on t1.ProductID = t2.ProductID \r\n";
        strSQL += " left join products t3 on t2.materialid = t3.ProductID \r\n";
        strSQL += " left join productdept t4 on t3.productDeptid = t4.productdeptid \r\n";
        strSQL += " left join productgroup t5 on t4.productgroupid = t5.productgroupid \r\n";
        strSQL += " left join productlevel t6 on t5.productlevelID = t6.productlevelID \r\n";
        strSQL += " where   t1.productset = 2   and t1.ProductActivate = '1' \r\n";
        strSQL += " and t1.deleted = 0  and t3.deleted = 0 and t5.ProductGroupActivate = '1' \r\n";
        strSQL += " and  t4.ProductDeptActivate = '1' \r\n";
        if (strProductLevel.Replace("'", "") != "0" && strProductLevel != "")
        {
            strSQL = strSQL + "and t6.productlevelID = " + Convert.ToInt32(strProductLevel.Replace("'", "")) + "  \r\n";
        }
        if (strGroup != "" && strGroup != "-2")
        {
            strSQL = strSQL + "and t5.productgroupid = " + Convert.ToInt32(strGroup) + "  \r\n";
        }
        if (strGroupDept != "" && strGroupDept != "-2")
        {
            strSQL = strSQL + "and t4.productDeptid  =" + Convert.ToInt32(strGroupDept) + "  \r\n";
        }
        // This ORDER BY sorts the combined UNION result, not only the second half.
        strSQL += " order by ProductGroupName,ProductDeptName  ";
        System.Data.DataTable result = objDB.List(strSQL, objConn);
        result = FilterProduct(result);
        // The filtered table is also kept in the session under dtLast.
        Session["dtLast"] = result;
        return result;
    }

    /// <summary>
    /// Loads the product IDs already linked to the current reward and marks every matching row with
    /// DataRow.Delete, so products already added are not offered again. IDs are compared by their
    /// string form.
    /// </summary>
    public System.Data.DataTable FilterProduct(System.Data.DataTable dtProduct)
    {
        System.Data.DataTable dtSetting = objDB.List("select * from  rewardpointproductsetting where RewardSettingID = '" + MySqlHelper.EscapeString(Session["RewardID"].ToString()) + "'", objConn);
        ArrayList arrSettingProduct = new ArrayList();
        foreach (DataRow dr1 in dtSetting.Rows)
        {
            arrSettingProduct.Add(dr1["ProductID"].ToString());
        }
        for (int i = 0; i < dtProduct.Rows.Count; i++)
        {
            // ArrayList.Contains is a linear scan, so the cost grows with grid rows times linked
            // products.
            if (arrSettingProduct.Contains(dtProduct.Rows[i]["ProductID"].ToString()))
            {
                dtProduct.Rows[i].Delete();
            }
        }
        return dtProduct;
    }

    /// <summary>
    /// Collects the text of cell 1 (the ID column) from each checked row; bntOk_Click inserts these
    /// values as ProductID.
    /// </summary>
    private ArrayList checkedProduct()
    {
        ArrayList arrProduct = new ArrayList();
        foreach (GridViewRow row in GvProduct.Rows)
        {
            CheckBox ckProduct = (CheckBox)row.FindControl("ckID");

            if (ckProduct.Checked)
            {
                arrProduct.Add(row.Cells[1].Text);
            }
        }
        return arrProduct;
    }

    //Evernt mouseevent
    protected void GvProduct_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows, not the header or footer, get the hover effect. The global JavaScript
        // variable currentcolor keeps the previous background so onmouseout can restore it.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#CCCCCC'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    /// <summary>
    /// Lists shops with IsShop = 1, MasterShop &lt;&gt; 0 and not deleted. A placeholder with value
    /// "-1" is inserted at index 0, which the change handlers treat as no choice. Group and dept
    /// stay hidden until a shop is picked.
    /// </summary>
    private void IntProductLevel()
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        string Sql1 = "select * from productlevel where IsShop = 1 and MasterShop <> 0 and  Deleted =0 order by ProductLevelID ";

        System.Data.DataTable dt = objDB.List(Sql1, objConn);
        ddlProductLevel.DataValueField = "ProductLevelID";
        ddlProductLevel.DataTextField = "ProductLevelName";
        ddlProductLevel.DataSource = dt;
        ddlProductLevel.DataBind();

        if (lang == 2)
        {
            ddlProductLevel.Items.Insert(0, "-- กรุณาเลือกประเภท หมวดคลัง --");
            ddlProductLevel.Items[0].Value = "-1";
        }
        else
        {
            ddlProductLevel.Items.Insert(0, "-- Select Shop --");
            ddlProductLevel.Items[0].Value = "-1";
        }

        ddlProGroup.Visible = false;
        ddlProDept.Visible = false;
    }

    /// <summary>
    /// The WHERE condition on t2.ProductLevelID drops the left-join rows that have no group, so
    /// only active, undeleted groups of the chosen shop are listed. After binding, index 0 holds
    /// the "-1" placeholder and index 1 holds "-2" (All), which getSQLProducts reads as no group
    /// filter.
    /// </summary>
    private System.Data.DataTable IntProductGroup(int ProductLevelID)
    {

        int lang = Convert.ToInt32(Session["LangID"]);
        string strSQL = "select t2.ProductGroupID,t2.ProductGroupName from productlevel t1  \r\n";
        strSQL += "left join productgroup t2 on t1.productlevelID = t2.productlevelID  \r\n";
        strSQL += "and t2.Deleted = 0 and t2.ProductGroupActivate = '1'  \r\n";
        strSQL += "where t2.ProductLevelID = " + ProductLevelID;
        strSQL += " and t1.IsShop = 1 and t1.MasterShop <> 0 and  t1.Deleted =0";
        System.Data.DataTable dt = objDB.List(strSQL, objConn);
        ddlProGroup.DataValueField = "ProductGroupID";
        ddlProGroup.DataTextField = "ProductGroupName";
        ddlProGroup.DataSource = dt;
        ddlProGroup.DataBind();
        if (lang == 2)
        {
            ddlProGroup.Items.Insert(0, "-- กรุณาเลือกประเภท กลุ่มสินค้า --");
            ddlProGroup.Items[0].Value = "-1";
            ddlProGroup.Items.Insert(1, "-- ทั้งหมด --");
            ddlProGroup.Items[1].Value = "-2";
        }
        else
        {
            ddlProGroup.Items.Insert(0, "-- Select Product Group --");
            ddlProGroup.Items[0].Value = "-1";
            ddlProGroup.Items.Insert(1, "-- All --");
            ddlProGroup.Items[1].Value = "-2";
        }

        return dt;
    }

    /// <summary>
    /// Lists active, undeleted depts of one group, with "-1" and "-2" inserted at the top. When the
    /// group choice is All (-2), no dept has productgroupid -2, so the list holds only those two
    /// items.
    /// </summary>
    private void IntProductDept(int ProductGroupID)
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        string strSQL = "select t3.ProductDeptID,t3.ProductDeptName from productlevel t1  \r\n";
        strSQL += "left join productgroup t2 on t1.productlevelID = t2.productlevelID and t2.Deleted = 0 and t2.ProductGroupActivate = '1'  \r\n";
        strSQL += "left join productdept t3  on t2.productgroupid = t3.productgroupid and t3.Deleted = 0 and t3.ProductDeptActivate = '1'  \r\n";
        strSQL += "where t3.productgroupid = " + ProductGroupID;
        strSQL += " and t1.IsShop = 1 and t1.MasterShop <> 0 and  t1.Deleted =0  \r\n";
        strSQL += "order by t2.productlevelID,t2.ProductGroupID,t2.ProductGroupName ";
        System.Data.DataTable dt = objDB.List(strSQL, objConn);
        ddlProDept.DataValueField = "ProductDeptID";
        ddlProDept.DataTextField = "ProductDeptName";
        ddlProDept.DataSource = dt;
        ddlProDept.DataBind();
        if (lang == 2)
        {
            ddlProDept.Items.Insert(0, "-- กรุณาเลือกประเภท หมวดสินค้า --");
            ddlProDept.Items[0].Value = "-1";
            ddlProDept.Items.Insert(1, "-- ทั้งหมด --");
            ddlProDept.Items[1].Value = "-2";
        }
        else
        {
            ddlProDept.Items.Insert(0, "-- Select Product Dept --");
            ddlProDept.Items[0].Value = "-1";
            ddlProDept.Items.Insert(1, "-- All --");
            ddlProDept.Items[1].Value = "-2";

        }
    }

    /// <summary>
    /// Runs three steps in order: all INSERTs as one multi-statement string, the update stamping
    /// updateBy and UpdateDate on the reward setting, and then the SQL in Session["sql"] if
    /// present. Values from the session and the grid go through MySqlHelper.EscapeString before
    /// they are embedded in quotes.
    /// </summary>
    protected void bntOk_Click(object sender, EventArgs e)
    {
        ArrayList arrResult = checkedProduct();
        string strsql = "";
        int lang = Convert.ToInt32(Session["LangID"]);
        // With no row checked, nothing is written and an alert asks the user to select rows or
        // cancel.
        if (arrResult.Count > 0)
        {
            for (int i = 0; i < arrResult.Count; i++)
            {
                strsql = strsql + " insert into rewardpointproductsetting(RewardSettingID,ProductID) values ( '" + MySqlHelper.EscapeString(Session["RewardID"].ToString()) + "','" + MySqlHelper.EscapeString(Convert.ToString(arrResult[i])) + "'); \r\n";
            }
            string strsql1 = "update rewardpointsetting set ";
            strsql1 = strsql1 + " updateBy = " + Session["StaffID"];
            strsql1 = strsql1 + " \r\n,UpdateDate = now()";
            strsql1 = strsql1 + " \r\n where RewardSettingID = '" + MySqlHelper.EscapeString(Session["RewardID"].ToString()) + "'";
            objDB.sqlExecute(strsql, objConn);
            objDB.sqlExecute(strsql1, objConn);
            if (Session["sql"] != null)
            {
                try
                {
                    // If this fails, the inserts and update above have already run. The error is
                    // shown with single quotes removed so it cannot close the JavaScript string,
                    // and the method returns before the success redirect.
                    objDB.sqlExecute(Session["sql"].ToString(), objConn);

                }
                catch (Exception ex)
                {
                    if (lang == 2)
                    {
                        script = "alert('ไม่สามารถทำการบันทึกได้" + ex.Message.Replace("'", "") + "');";
                    }
                    else
                    {
                        script = "alert('Cannot save data. Error " + ex.Message.Replace("'", "") + "');";

                    }
                    ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);


                    return;
                }

            }

            // Without a New query parameter, this page reloads and lists the remaining products.
            // With it, the browser goes to RewardManagementSetBranch.aspx with KeyID set to the
            // reward ID.
            if (Request.QueryString["New"] == null)
            {
                if (lang == 2)
                {
                    script = "alert('ทำการเพิ่มเรียบร้อย');location.replace('RewardManagementAdd.aspx');";
                }
                else
                {
                    script = "alert('Add Success.');location.replace('RewardManagementAdd.aspx');";
                }
            }
            else
            {


                if (lang == 2)
                {
                    script = "alert('ทำการเพิ่มเรียบร้อย');location.replace('RewardManagementSetBranch.aspx?KeyID=" + Session["RewardID"].ToString() + "');";
                }
                else
                {
                    script = "alert('Add Success.');location.replace('RewardManagementSetBranch.aspx?KeyID=" + Session["RewardID"].ToString() + "');";
                }
            }


        }
        else
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือกรายการที่ต้องการ หรือ กดยกเลิก')";
            }
            else
            {
                script = "alert('Please select data or click cancel.')";
            }

        }
        // Every handler registers under the same key, script_ref_name, so each response carries at
        // most one of these scripts.
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);

    }

    /// <summary>
    /// Checks the checkbox in every row currently in GvProduct.Rows; checkedProduct reads the same
    /// rows on the next click.
    /// </summary>
    protected void LinkButtonSelectPro_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in GvProduct.Rows)
        {
            CheckBox ckProduct = (CheckBox)row.FindControl("ckID");
            ckProduct.Checked = true;
        }
    }
    /// <summary>
    /// Clears the checkbox in every row currently in GvProduct.Rows.
    /// </summary>
    protected void LinkButtonClearPro_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in GvProduct.Rows)
        {
            CheckBox ckProduct = (CheckBox)row.FindControl("ckID");
            ckProduct.Checked = false;
        }
    }

    /// <summary>
    /// With the "-1" placeholder selected, group and dept are hidden and an alert asks for a shop.
    /// Otherwise the groups are rebound and shown, and dept is hidden, so a dept list built for an
    /// earlier group is never displayed.
    /// </summary>
    protected void ddlProductLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        if (ddlProductLevel.SelectedItem.Value == "-1")
        {
            ddlProductLevel.Visible = true;
            ddlProGroup.Visible = false;
            ddlProDept.Visible = false;
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดคลัง');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select shop.');ShowTypeHiden();";

            }
        }
        else
        {
            IntProductGroup(Convert.ToInt32(ddlProductLevel.SelectedItem.Value));
            ddlProductLevel.Visible = true;
            ddlProGroup.Visible = true;
            ddlProDept.Visible = false;




        }
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }

    /// <summary>
    /// For "-1", the dept dropdown ends up hidden and an alert asks for a group. Otherwise the
    /// depts of the chosen group are bound and the dept dropdown ends up visible.
    /// </summary>
    protected void ddlProGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        if (ddlProGroup.SelectedItem.Value == "-1")
        {
            ddlProductLevel.Visible = true;
            ddlProDept.Visible = true;
            ddlProDept.Visible = false;
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทกลุ่มสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product group.');ShowTypeHiden();";

            }

        }
        else
        {
            IntProductDept(Convert.ToInt32(ddlProGroup.SelectedItem.Value));
            ddlProductLevel.Visible = true;
            ddlProDept.Visible = true;
            ddlProDept.Visible = true;




        }
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }

    /// <summary>
    /// Checks shop, then group, then dept, and the first one still at "-1" gives the alert. Only
    /// when all three are set are the products loaded. Example: shop 3, group All (-2), dept All
    /// (-2) passes every check, and getSQLProducts filters by shop 3 alone.
    /// </summary>
    protected void ddlProDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        if (ddlProductLevel.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดคลัง');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select shop.');ShowTypeHiden();";

            }

        }
        else if (ddlProGroup.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทกลุ่มสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product group.');ShowTypeHiden();";

            }
        }
        else if (ddlProDept.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product dept.');ShowTypeHiden();";

            }
        }
        else
        {
            System.Data.DataTable dt = getSQLProducts(ddlProductLevel.SelectedItem.Value, ddlProGroup.SelectedItem.Value, ddlProDept.SelectedItem.Value);
            GvProduct.DataSource = dt;
            GvProduct.DataBind();

            // Set only after the grid is bound, so the client-side call runs once the product rows
            // are on the page.
            script = "ShowTypeshow();";
        }

        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }

    /// <summary>
    /// Runs at the end of every request, after rendering, and closes the connection opened in
    /// Page_Load.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        objConn.Close();
    }


}
