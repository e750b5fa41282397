/*
 * Lists and edits the rows of one base-data category (BaseType) at a time, using a dropdown of
 * categories, a grid of the chosen category's rows and an edit form. Page_Load first checks
 * rights. A type query value then locks the page to that one category; without it, the admin query
 * value must match a configured setting. It fills the dropdown and calls showList, which binds the
 * grid and copies the selected row into the form. The dropdown value and grid row are kept through
 * clsCookie. Insert, edit and delete redirect with the same type, group and admin values, so the
 * next request rebuilds the page in the same mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Configuration;
using SengGuipin;
using mttShopBL;

public partial class admin_Base_BaseTable : conn, IRequiresSessionState
{
    protected Admin_Controls_CurrTool_Panel CurrTool1;
    protected Admin_Controls_CurrImage_Panel CurrImage1;
    protected ScriptManager ScriptManager1;
    protected Literal LitBaseType;
    protected TextBox BaseType;
    protected HtmlTableRow trBaseType;
    protected Literal LitTypeName;
    protected TextBox txtTypeName;
    protected HtmlTableRow trTypeName;
    protected Literal LitBaseName;
    protected TextBox BaseName;
    protected Literal LitBaseNo;
    protected TextBox BaseNo;
    protected Literal LitBaseMemo;
    protected TextBox BaseMemo;
    protected Label lbBaseMemo;
    protected TextBox txtSort;
    protected Button BtnInsert;
    protected Button BtnEdit;
    protected Button BtnDelete;
    protected DropDownList DropBaseType;
    protected DataGrid DataGrid1;
    protected UpdatePanel UpdatePanel1;
    protected HiddenField hidId;
    protected HiddenField hidUserCard;
    protected HiddenField hidParentClassCards;

    /// <summary>
    /// Keeps the chosen category and grid row under the Base_BaseTable_Drop and
    /// Base_BaseTable_SelectLine keys, so they survive the redirects after insert, edit and delete.
    /// </summary>
    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        //权限
        if (UserRight(Request.RawUrl.ToLower().Replace("/admin/", "")) == false)
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }
        if (!Page.IsPostBack)
        { //不捆绑数据会报错
            // A type code locks the page to one category: the type rows are hidden, the dropdown
            // is disabled and showTitle relabels the page.
            if (type != "")
            {
                trBaseType.Visible = false;
                trTypeName.Visible = false;
                DropBaseType.Enabled = false;
                showTitle(type);
            }
            else
            {
                // With no type code the page edits every category, so the admin query value,
                // passed through clsCommon.strMd5Admin, must equal the adminPwd setting; otherwise
                // Response.End stops the page, also when admin is empty.
                string adminPwd = WebConfigurationManager.AppSettings["adminPwd"];
                if ((admin == "")||clsCommon.strMd5Admin(admin) != adminPwd)
                {
                    Response.Write("此项为增值服务，如有疑问请与管理员联系!");
                    Response.End();
                }
            }
            string strWhere = "";
            DataTable dt = BLBaseTable.getDtb("GetBaseTypeTn", strWhere, "distinct BaseType,TypeName");
            DropBaseType.DataSource = dt;
            DropBaseType.DataBind();
            if (DropBaseType.Items.Count > 0)
            {
                for (int i = 0; i < DropBaseType.Items.Count; i++)
                {
                    // In free mode the item matching the stored dropdown value is selected, and in
                    // locked mode the item equal to the type code. If nothing matches, every item
                    // is deselected and the dropdown falls back to its first item.
                    if (type == "")
                    {
                        if (DropBaseType.Items[i].Value == cookie.CkeSession["Base_BaseTable_Drop"])
                        {
                            DropBaseType.Items[i].Selected = true;
                        }
                        else
                        {
                            DropBaseType.Items[i].Selected = false;
                        }
                    }
                    else
                    {//type不为空说明从会员管理过来的
                        if (DropBaseType.Items[i].Value == type)
                        {
                            DropBaseType.Items[i].Selected = true;
                        }
                        else
                        {
                            DropBaseType.Items[i].Selected = false;
                        }
                    }
                }
            }
            showList();
            clsJavaScript.ShowConfirm(BtnDelete, "确认删除，删除后数据不可恢复名誉！");
        }

    }
    /// <summary>
    /// An absent type becomes "", and "" means the unlocked, all-categories mode throughout the
    /// page.
    /// </summary>
    protected string type
    {//类型
        get
        {
            string _type = Request.QueryString["type"];
            if (_type==null)
            {
                _type = "";
            }
            return _type;
        }
    }
    /// <summary>
    /// With type 02, group "1" lists rows whose BaseNo contains an A, and any other group lists
    /// rows without one.
    /// </summary>
    protected string group
    {//组
        get
        {
            string _group = Request.QueryString["group"];
            if (_group==null)
            {
                _group = "";
            }
            return _group;
        }
    }
    public string admin
    {//是否为管理员
        get
        {
            string _admin = Request.QueryString["admin"];
            if (_admin==null)
            {
                _admin = "";
            }
            return _admin;
        }
    }
    /// <summary>
    /// Returns at once when the dropdown is empty, which happens when the category query returns no
    /// rows.
    /// </summary>
    protected void showList()
    {
        if (DropBaseType.Items.Count == 0)
        {//当没有类别时不执行
            return;
        }
        string strWhere = " WHERE BaseType='"+DropBaseType.SelectedValue+"' ORDER BY Sort";
        // charIndex gives the 1-based position of A in BaseNo, or 0 when there is none, so the
        // comparison with 0 splits type 02 rows by whether an A appears anywhere in the number.
        if (type == "02" && group != "1")
        {//会员管理过来的非员工组
            strWhere = " WHERE  BaseType='" + DropBaseType.SelectedValue + "' AND charIndex('A',BaseNo)<=0 ORDER BY Sort";
        }
        if (type == "02" && group == "1")
        {//员工组
            strWhere = " WHERE  BaseType='" + DropBaseType.SelectedValue + "' AND charIndex('A',BaseNo)>0 ORDER BY Sort";
        }
        DataTable dt = BLBaseTable.getDtb("GetBaseTableTn", strWhere, "*");
        DataGrid1.DataSource = dt;
        DataGrid1.DataBind();
        if (DataGrid1.Items.Count > 0)
        {
            int selectIndex = 0;
            // The stored index is shared across categories, so it is clamped to the last row: a
            // stored 7 with 5 rows selects row 4. With no stored value, row 0 is selected.
            if (cookie.CkeSession["Base_BaseTable_SelectLine"] != "" && cookie.CkeSession["Base_BaseTable_SelectLine"] != null)
            {//选中记录
                selectIndex = Convert.ToInt32(cookie.CkeSession["Base_BaseTable_SelectLine"]);
            }
            if (selectIndex >= DataGrid1.Items.Count)
            {
                selectIndex = DataGrid1.Items.Count - 1;
            }
            DataGrid1.SelectedIndex = selectIndex;
            // The form is filled from fixed column positions: 2 name, 3 number, 4 type, 5 type
            // name, 6 memo. Reordering the grid's columns moves values into the wrong boxes.
            BaseType.Text = DataGrid1.SelectedItem.Cells[4].Text;
            BaseName.Text = DataGrid1.SelectedItem.Cells[2].Text;
            BaseNo.Text = DataGrid1.SelectedItem.Cells[3].Text;
            // An empty cell renders as &nbsp;, which is stripped so that an empty memo stays
            // empty.
            BaseMemo.Text = DataGrid1.SelectedItem.Cells[6].Text.Replace("&nbsp;","");
            txtTypeName.Text = Server.UrlDecode(DataGrid1.Items[selectIndex].Cells[5].Text);
            Literal _LitSort = (Literal)DataGrid1.SelectedItem.FindControl("LitSort");
            txtSort.Text = _LitSort.Text;
        }
    }
    protected void BtnInsert_Click(object sender, EventArgs e)
    {
        if (RequiredFieldValidator())
        {//错误
            return;
        }
        Md_BaseTable model = new Md_BaseTable();
        model.BaseType = clsCommon.FilterHTML(BaseType.Text);
        model.TypeName = clsCommon.FilterHTML(txtTypeName.Text);
        model.BaseMemo = clsCommon.FilterHTML(BaseMemo.Text);
        // Staff-group numbers must begin with A to match the showList filter. Substring(0, 1)
        // always has a character here because the validator rejects an empty BaseNo.
        if (type == "02" && group == "1" && BaseNo.Text.Substring(0, 1) != "A")
        {
            clsJavaScript.Show("员工组编辑前面请先输入'A'！");
            return;
        }
        // Member-group memos hold a discount and must parse as a double, such as 0.9. Their
        // numbers must not start with A, so they stay out of the staff list. This check runs only
        // when group is exactly "0", while showList treats any group other than "1" as the member
        // list.
        if (type == "02" && group == "0")
        {//会员管理过来的非员工组
            try
            {
                Convert.ToDouble(BaseMemo.Text);
            }
            catch
            {
                clsJavaScript.Show("会员折扣输入错误!");
                return;
            }
            //控制编号
            if (BaseNo.Text.Substring(0, 1) == "A")
            {
                clsJavaScript.Show("会员编号前面请不要输入'A'！");
                return;
            }
        }
        model.BaseName = clsCommon.FilterHTML(BaseName.Text);
        model.BaseNo = clsCommon.FilterHTML(BaseNo.Text);
        if (txtSort.Text != "")
        {
            model.Sort = Convert.ToInt32(txtSort.Text);
        }
        else
        {
            model.Sort = 10;
        }       
        BLBaseTable.Insert(model);
        if (admin=="")
        {
            // Reloading with the same query values makes Page_Load rebuild the same mode and list
            // the new row.
            Response.Redirect("BaseTable.aspx?type=" + type + "&group="+group);
        }
        else
        {
            Response.Redirect("BaseTable.aspx?type=" + type + "&group=" + group + "&admin=" + admin);
        }
    }
    protected void BtnEdit_Click(object sender, EventArgs e)
    {
        if (RequiredFieldValidator())
        {//错误
            return;
        }
        string strWhere = "";
        // The Uid literal of the row that showList selected on the previous request supplies the
        // Bid key of the update.
        Literal _Uid = (Literal)DataGrid1.SelectedItem.FindControl("Uid");
        strWhere = " WHERE Bid=" + _Uid.Text;
        Md_BaseTable model = new Md_BaseTable();
        model.BaseType = clsCommon.FilterHTML(BaseType.Text);
        model.TypeName = clsCommon.FilterHTML(txtTypeName.Text);
        model.BaseName = clsCommon.FilterHTML(BaseName.Text);
        if (type == "02" && group == "0")
        {//会员管理过来的非员工组
            try
            {
                Convert.ToDouble(BaseMemo.Text);
            }
            catch
            {
                clsJavaScript.Show("会员折扣输入错误!");
                return;
            }
            //控制编号
            if (BaseNo.Text.Substring(0, 1) == "A")
            {
                clsJavaScript.Show("会员编号前面请不要输入'A'！");
                return;
            }
        }
        model.BaseNo = clsCommon.FilterHTML(BaseNo.Text);
        if (type == "02" && group == "1" && BaseNo.Text.Substring(0,1) != "A")
        {
            clsJavaScript.Show("员工组编辑前面请先输入'A'！");
            return;
        }
        model.BaseMemo = clsCommon.FilterHTML(BaseMemo.Text);
        model.Sort = Convert.ToInt32(txtSort.Text);
        BLBaseTable.Update(model, strWhere);
        if (admin == "")
        {
            Response.Redirect("BaseTable.aspx?type=" + type + "&group=" + group);
        }
        else
        {
            Response.Redirect("BaseTable.aspx?type=" + type + "&group=" + group + "&admin=" + admin);
        }
    }
    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        string strWhere = "";
        Literal _Uid = (Literal)DataGrid1.SelectedItem.FindControl("Uid");
        strWhere = " WHERE Bid=" + _Uid.Text;
        // In locked mode the last remaining row of a category cannot be deleted, so the category
        // keeps at least one entry.
        if (type != "" && DataGrid1.Items.Count == 1)
        {
            clsJavaScript.Show("最后一条数据请勿删除，如果需要变更请修改!");
            return;
        }
        BLBaseTable.Delete(strWhere);
        if (admin == "")
        {
            Response.Redirect("BaseTable.aspx?type=" + type + "&group=" + group);
        }
        else
        {
            Response.Redirect("BaseTable.aspx?type=" + type + "&group=" + group + "&admin=" + admin);
        }
    }
    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The index is stored before rebinding, so showList selects this row now and restores it
        // on later requests.
        cookie.AddCkeSession("Base_BaseTable_SelectLine", DataGrid1.SelectedIndex.ToString());
        showList();
    }
    protected void DropBaseType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The stored row index is not reset here, so showList clamps it to the new category's
        // list.
        cookie.AddCkeSession("Base_BaseTable_Drop", DropBaseType.SelectedValue);
        
        showList();
    }

    /// <summary>
    /// Returns true if any field is empty. Every field is checked, and each missing one shows its
    /// own message.
    /// </summary>
    protected bool RequiredFieldValidator()
    {
        bool blError = false;
        if (BaseType.Text == "")
        {
            clsJavaScript.Show("请输入“类别项”");
            blError = true;
        }
        if (BaseName.Text == "")
        {
            clsJavaScript.Show("请输入“名称项”");
            blError = true;
        }
        if (BaseNo.Text == "")
        {
            clsJavaScript.Show("请输入“编号项”");
            blError = true;
        }
        if (txtTypeName.Text == "")
        {
            clsJavaScript.Show("请输入“类别名称”");
            blError = true;
        }
        if (txtSort.Text == "")
        {
            clsJavaScript.Show("请输入“排序”");
            blError = true;
        }
        return blError;
    }
    /// <summary>
    /// Unknown codes keep the markup's labels. For 02, 08, 09 and 10 the type and type-name
    /// columns, 4 and 5, are hidden.
    /// </summary>
    protected void showTitle(string BaseType)
    {
        switch (BaseType)
        {
            case "01":
                CurrTool1.Title = "类别显示类型管理";
                CurrImage1.Title = "管理类别显示类型";
                CurrImage1.Tips = "此处关系到整个网站的运行问题，如你不是系统管理员，请不要尝试修改！";
                break;
            case "02":
                if (group == "1")
                {
                    CurrTool1.Title = "员工组管理";
                    CurrImage1.Title = "员工组管理";
                    CurrImage1.Tips = "此处关系到整个网站的运行问题，如你不是系统管理员，请不要尝试修改！";
                    DataGrid1.Columns[2].HeaderText = "员工组名称";
                    DataGrid1.Columns[3].HeaderText = "员工组编号";
                    DataGrid1.Columns[4].Visible = false;
                    DataGrid1.Columns[5].Visible = false;
                    LitBaseName.Text = "员工组名称";
                    LitBaseNo.Text = "员工组编号(前面请加A)";
                }
                else
                {
                    CurrTool1.Title = "会员组管理";
                    CurrImage1.Title = "会员组管理";
                    CurrImage1.Tips = "此处关系到整个网站的运行问题，如你不是系统管理员，请不要尝试修改！";
                    DataGrid1.Columns[2].HeaderText = "会员组名称";
                    DataGrid1.Columns[3].HeaderText = "会员组编号";
                    DataGrid1.Columns[4].Visible = false;
                    DataGrid1.Columns[5].Visible = false;
                    DataGrid1.Columns[6].HeaderText = "会员折扣";
                    LitBaseName.Text = "会员组名称";
                    LitBaseNo.Text = "会员组编号";
                    LitBaseMemo.Text = "会员折扣";
                    // Member groups edit the memo as a one-line discount: onlyNumAndD runs on each
                    // key press, and the hint asks for 0.9 for a 90 percent price.
                    BaseMemo.TextMode = TextBoxMode.SingleLine;
                    BaseMemo.Attributes.Add("onkeyup", "onlyNumAndD(this)");
                    BaseMemo.Width = Unit.Pixel(134);
                    BaseMemo.Height = Unit.Pixel(18);
                    lbBaseMemo.Text = "<font color=\"red\">例：9折，请输入0.9；5折请输入0.5</font>";
                }
                break;
            case "08":
                CurrTool1.Title = "物流公司信息管理";
                CurrImage1.Title = "管理物流公司名称";
                CurrImage1.Tips = "增加或修改物流公司名称！";
                DataGrid1.Columns[2].HeaderText = "公司名称";
                DataGrid1.Columns[3].HeaderText = "编号";
                DataGrid1.Columns[4].Visible = false;
                DataGrid1.Columns[5].Visible = false;
                LitBaseName.Text = "公司名称";
                LitBaseNo.Text = "编号";
                break;
            case "09":
                CurrTool1.Title = "产品单位管理";
                CurrImage1.Title = "管理产品单位";
                CurrImage1.Tips = "增加或修改产品单位，如：个、件、箱等！";
                DataGrid1.Columns[2].HeaderText = "单位名称";
                DataGrid1.Columns[3].HeaderText = "编号";
                DataGrid1.Columns[4].Visible = false;
                DataGrid1.Columns[5].Visible = false;
                LitBaseName.Text = "单位名称";
                LitBaseNo.Text = "编号";
                break;
            case "10":
                CurrTool1.Title = "省份名称管理";
                CurrImage1.Title = "管理省份名称";
                CurrImage1.Tips = "增加或修改省份名称！";
                DataGrid1.Columns[2].HeaderText = "省份名称";
                DataGrid1.Columns[3].HeaderText = "编号";
                DataGrid1.Columns[4].Visible = false;
                DataGrid1.Columns[5].Visible = false;
                LitBaseName.Text = "省份名称";
                LitBaseNo.Text = "编号";
                break;
            default:
                break;
        }
    }
}
