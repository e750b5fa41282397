/*
 * Edits system variables in a grid, one row at a time. Each row's value type decides how its value
 * is entered and how it is saved. The page opens only when the admin query value matches the
 * adminPwd setting. EditData and CancelEdit move the grid's edit row and rebind it. itemDb then
 * builds the editor for the edit row, either a text box or a dropdown filled from the row's choice
 * list. UpdateData turns the editor's value into a quoted SQL literal. It saves it under the row's
 * VarCode and reloads the page with the same admin value.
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

public partial class admin_Base_Server_var : conn, IRequiresSessionState
{
    protected Admin_Controls_CurrTool_Panel CurrTool1;
    protected Admin_Controls_CurrImage_Panel CurrImage1;
    protected ScriptManager ScriptManager1;
    protected DataGrid DataGrid1;
    protected UpdatePanel UpdatePanel1;

    protected void Page_Load(object sender, EventArgs e)
    {
       
        // The admin check runs only on the first request; postbacks from the grid go straight to
        // their handlers.
        if (!Page.IsPostBack)
        {
            //权限
            string adminPwd = WebConfigurationManager.AppSettings["adminPwd"];
            if ((admin == "") || clsCommon.strMd5Admin(admin) != adminPwd)
            {
                Response.Write("此项为增值服务，如有疑问请与管理员联系!");
                Response.End();
            }
            getSystem_var();
        }
    }
    public string admin
    {
        get
        {
            string _admin = Request.QueryString["admin"];
            if (_admin == null)
            {
                _admin = "";
            }
            return _admin;
        }
    }
    protected void getSystem_var()
    {
        DataTable dt = BLSystem_Var.getDtb("updateTn", " WHERE 1=1 ", " * ");
        DataGrid1.DataSource = dt;
        DataGrid1.DataBind();
    }
    /// <summary>
    /// 编辑
    /// </summary>
    protected void EditData(object sender, DataGridCommandEventArgs e)
    {
        // Setting EditItemIndex before rebinding makes the grid render that row with its edit
        // template, which triggers itemDb for it.
        DataGrid1.EditItemIndex = e.Item.ItemIndex;
        getSystem_var();

    }
    protected void CancelEdit(object sender, DataGridCommandEventArgs e)
    {
        // -1 leaves edit mode, and the rebind shows every row read-only again.
        DataGrid1.EditItemIndex = -1;
        getSystem_var();
    }
    //变更的数据类型样式处理
    protected void itemDb(object sender, DataGridItemEventArgs e)
    {
        // Runs for each bound item, but only the edit row is changed. Its editor is chosen by
        // ValueType, and the stored value is copied from the LitVarValue literal into the chosen
        // editor.
        if (e.Item.ItemType == ListItemType.EditItem)
        {//编辑状态下
            int i;
            DropDownList _DropVarValue = (DropDownList)e.Item.FindControl("DropVarValue");
            Literal _LitVarValue = (Literal)e.Item.FindControl("LitVarValue");
            TextBox _txtVarValue = (TextBox)e.Item.FindControl("txtVarValue");
            //值类型
            TextBox _ValueType = (TextBox)e.Item.Cells[4].Controls[0];
            TextBox _Choose_Value = (TextBox)e.Item.Cells[5].Controls[0];
            switch (_ValueType.Text)
            {
                case "0"://数字型
                    _DropVarValue.Visible = false;
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = true;
                    _txtVarValue.Text = _LitVarValue.Text;
                    _txtVarValue.Attributes["onkeyup"] = "Onlynumber(this)";
                    _txtVarValue.Width = Unit.Pixel(100);
                    break;
                case "1"://布尔值
                    _DropVarValue.Visible = true;
                    // The choice list has the form value-text;value-text. For "a-X;b-Y" the items
                    // are X with value a and Y with value b. The item whose value equals the
                    // stored value is selected.
                    string[] arr1 = _Choose_Value.Text.Split(';');
                    if (arr1.Length > 0)
                    {
                        for (i = 0; i < arr1.Length; i++)
                        {
                            if (arr1[i].IndexOf("-") > -1)
                            {
                                _DropVarValue.Items.Add(arr1[i].Split('-')[1]);
                                // Items[i] assumes every segment before this one contained a dash;
                                // otherwise the segment index and item index drift apart.
                                _DropVarValue.Items[i].Value = arr1[i].Split('-')[0];
                                if (_DropVarValue.Items[i].Value == _LitVarValue.Text)
                                {
                                    _DropVarValue.Items[i].Selected = true;
                                }
                            }
                        }
                    }
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = false;
                    break;
                case "2"://字符串
                    _DropVarValue.Visible = false;
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = true;
                    _txtVarValue.Text = _LitVarValue.Text;
                    break;
                case "3"://小数
                    _DropVarValue.Visible = false;
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = true;
                    _txtVarValue.Text = _LitVarValue.Text;
                    // Decimal values are limited to five characters, and dates below to ten
                    // characters with the WdatePicker script.
                    _txtVarValue.MaxLength = 5;
                    break;
                case "4"://下拉选择
                    _DropVarValue.Visible = true;
                    string[] arr3 = _Choose_Value.Text.Split(';');
                    if (arr3.Length > 0)
                    {
                        for (i = 0; i < arr3.Length; i++)
                        {
                            if (arr3[i].IndexOf("-") > -1)
                            {
                                _DropVarValue.Items.Add(arr3[i].Split('-')[1]);
                                _DropVarValue.Items[i].Value = arr3[i].Split('-')[0];
                                if (_DropVarValue.Items[i].Value == _LitVarValue.Text)
                                {
                                    _DropVarValue.Items[i].Selected = true;
                                }
                            }
                        }
                    }
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = false;
                    break;
                case "5"://日期
                    _DropVarValue.Visible = false;
                    _LitVarValue.Visible = false;
                    _txtVarValue.Visible = true;
                    _txtVarValue.Text = _LitVarValue.Text;
                    _txtVarValue.Attributes["onMouseDown"] = "WdatePicker()";
                    _txtVarValue.Width = Unit.Pixel(100);
                    _txtVarValue.MaxLength = 10;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    protected void UpdateData(object sender, DataGridCommandEventArgs e)
    {
        DropDownList _DropVarValue = (DropDownList)e.Item.FindControl("DropVarValue");
        Literal _LitVarValue = (Literal)e.Item.FindControl("LitVarValue");
        TextBox _txtVarValue = (TextBox)e.Item.FindControl("txtVarValue");
        //值类型
        Literal _ValueType = (Literal)e.Item.FindControl("ValueType");
        //以一个不可见文件储存下拉菜单的多个选择
        Literal _Choose_Value = (Literal)e.Item.FindControl("Choose_Value");
        Literal _Uid = (Literal)e.Item.FindControl("Uid");
        //编号进行条件判断
        Literal _VarCode = (Literal)e.Item.FindControl("VarCode");
        string[] setArr;
        string[] valueArr=new string[1];
        // Only the VarValue column is written, so the set and value arrays each hold one element.
        setArr = new string[] { "VarValue" };
        switch (_ValueType.Text)
        {
            case "0"://数字
                // Each value is wrapped in single quotes with inner quotes doubled, so O'Neil
                // becomes 'O''Neil'.
                valueArr[0] = "'" + _txtVarValue.Text.Replace("'", "''") + "'";
                break;
            case "1"://bool
                // The first dropdown item always saves 'true' and any other saves 'false', so the
                // choice list must put its true option first.
                if (_DropVarValue.SelectedIndex == 0)
                {
                    valueArr[0] = "'true'";
                }
                else
                {
                    valueArr[0] = "'false'";
                }
                break;
            case "2"://字符串
                valueArr[0] = "'" + clsCommon.FilterHTML(_txtVarValue.Text).Replace("'", "''") + "'";
                break;
            case "3"://小数
                // Decimals and dates are parsed only to test their format. The typed text is what
                // gets saved, and a failed parse shows a message and returns without saving.
                try
                {
                    Convert.ToDecimal(_txtVarValue.Text);
                    valueArr[0] = "'" + _txtVarValue.Text.Replace("'", "''") + "'";
                }
                catch (Exception)
                {
                    clsJavaScript.Show("小數格式錯誤");
                    return;
                }
                break;
            case "4"://下拉属性
                valueArr[0] = "'" + _DropVarValue.SelectedValue.Replace("'", "''") + "'";
                break;
            case "5"://时间
                try
                {
                    Convert.ToDateTime(_txtVarValue.Text);
                    valueArr[0] = "'" + _txtVarValue.Text.Replace("'", "''") + "'";
                }
                catch (Exception)
                {
                    clsJavaScript.Show("日期格式錯誤");
                    return;
                }
                break;
            default:
                break;
        }
        // The update matches the row by its VarCode literal.
        string Where = " WHERE VarCode='" + _VarCode.Text + "'";
        BLSystem_Var.Update(setArr, valueArr, Where);
        // The redirect keeps admin so the reloaded page passes the check again and shows every row
        // read-only.
        Response.Redirect("Server_var.aspx?admin=" + admin);
    }
    
}
