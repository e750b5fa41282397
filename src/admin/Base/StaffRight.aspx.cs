/*
 * Edits the menu permissions of one staff member. A group dropdown is filled and the remembered
 * group is restored. DropStaff then fills the staff dropdown for that group and stores each
 * member's rights string in arrMemu. showList draws a three-level checkbox tree of menus and ticks
 * every ID found in the selected member's string. Saving writes the posted hidRight value back as
 * a comma-wrapped list. The group and staff choices are remembered through clsCookie.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using mttShopBL;

using SengGuipin;

public partial class admin_Base_StaffRight : conn
{
    /// <summary>
    /// Rights strings in the same order as DropStaffList.Items, so index i belongs to item i. They
    /// are kept in ViewState so showList can use them on later postbacks.
    /// </summary>
    protected string[] arrMemu { get { return (string[])ViewState["arrMemu"]; } set { ViewState["arrMemu"] = value; } }
    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The key passed to UserRight is the lowercased raw URL with "/admin/" removed. For
        // example, "/admin/base/staffright.aspx" becomes "base/staffright.aspx".
        if (!UserRight(Request.RawUrl.ToLower().Replace("/admin/", "")))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }
        
        if (!IsPostBack)
        {
            string strDropHeadFlag = cookie.CkeSession["DropHeadFlag"];
            string sqlWhere = "", sqlColumn = "";
            // Groups are rows whose BaseNo contains "A" and whose BaseType is "02", ordered by
            // Sort.
            sqlWhere = " WHERE charIndex('A',BaseNo)>0 and BaseType='02' ORDER BY Sort";
            sqlColumn = "BaseName,BaseNo";
            DataTable dtb = BLBaseTable.getDtb("YuanGongTn", sqlWhere, sqlColumn);
            this.DropHeadFlag.DataSource = dtb;
            this.DropHeadFlag.DataBind();
            // Reselects the group saved on the last change, comparing by value.
            for (int i = 0; i < this.DropHeadFlag.Items.Count; i++)
            {
                if (this.DropHeadFlag.Items[i].Value == strDropHeadFlag)
                {
                    this.DropHeadFlag.Items[i].Selected = true;
                }
                else
                {
                    this.DropHeadFlag.Items[i].Selected = false;
                }
            }
            // With no groups, DropStaff is skipped and the staff list stays empty, so showList
            // disables the save button.
            if (this.DropHeadFlag.Items.Count > 0)
            {
                DropStaff();
                
            }
            showList();
        }
    }
    protected void DropHeadFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropStaff();
        showList();
        // The group is remembered only after the staff list and the tree are rebuilt for it.
        cookie.AddCkeSession("DropHeadFlag", this.DropHeadFlag.SelectedValue);
    }
    protected void DropStaff()
    {
        // Single quotes in the group value are doubled before it goes into the SQL string literal.
        DataTable dtb = BLUserInfo.getDtb("GetGroup", " WHERE HeadFlag='" + this.DropHeadFlag.SelectedValue.Replace("'", "''") + "'", "UserName,Uid,MemuRight");
        // On a null table, the staff list and arrMemu keep their previous contents.
        if (dtb == null) { return; }  
        arrMemu = new string[dtb.Rows.Count];
        this.DropStaffList.Items.Clear();
        for (int i = 0; i < dtb.Rows.Count; i++)
        {
            // Columns follow the requested order: 0 UserName is the item text, 1 Uid is the item
            // value, and 2 MemuRight goes into arrMemu.
            arrMemu[i] = dtb.Rows[i][2].ToString();
            this.DropStaffList.Items.Add(dtb.Rows[i][0].ToString());
            this.DropStaffList.Items[i].Value = dtb.Rows[i][1].ToString();
        }

        string strDropStaffList = cookie.CkeSession["DropStaffList"];

        for (int i = 0; i < this.DropStaffList.Items.Count; i++)
        {
            if (this.DropStaffList.Items[i].Value == strDropStaffList)
            {
                this.DropStaffList.Items[i].Selected = true;
            }
            else
            {
                this.DropStaffList.Items[i].Selected = false;
            }
        }
    }
    protected void DropStaffList_SelectedIndexChanged(object sender, EventArgs e)
    {
        showList();
        cookie.AddCkeSession("DropStaffList", this.DropStaffList.SelectedValue);
    }
    protected void BtnArchive_Click(object sender, EventArgs e)
    {
        
        string data = Request.Form["hidRight"];

        // A selection of "12,15" is saved as ",admin,12,15,". An empty or missing value is saved
        // as ",,".
        if(data!=null&&data!=""){data = "admin," + data;}

        Md_UserInfo MtUserInfo = new Md_UserInfo();
        MtUserInfo.MemuRight = "," + data + ",";

        int staffUid;
        // If the value is not numeric, staffUid stays 0 and the WHERE clause becomes Uid=0.
        int.TryParse(this.DropStaffList.SelectedValue, out staffUid);
        string sqlWhere = " WHERE Uid=" + staffUid;

        BLUserInfo.Update(MtUserInfo, sqlWhere);

        addLogs("修改会员权限", 0);

        clsJavaScript.ShowAndRedirect("权限修改成功！", "StaffRight.aspx");
    }
    protected void showList()
    {
        if (this.DropStaffList.Items.Count == 0) { this.BtnArchive.Enabled = false; return; }
        this.BtnArchive.Enabled = true;
        DataTable dtb = BLMenuInfo.getDtb("GetStaffTn", " WHERE BackId=0 order by Sort", "MenuName,Uid");
        if (dtb == null) { return; }
        // Relies on arrMemu being built in the same order as DropStaffList by DropStaff.
        string right = arrMemu[DropStaffList.SelectedIndex];
        LitRight.Text = "";
        for (int i = 0; i < dtb.Rows.Count; i++)
        {
            string backUid = dtb.Rows[i][1].ToString();
            LitRight.Text += "<div class=\"MemuRight\">\n";
            this.LitRight.Text += "<div class=\"mrTitle\"><input type=\"checkbox\" id=\"chkFisrt_" + backUid + "\" name=\"RightAll\" value=\"" + backUid +"\"";
            // The ID is wrapped in commas, so ID 1 does not match inside ",12,". This needs the
            // stored string to start and end with a comma, as BtnArchive writes it.
            if (right.IndexOf("," + backUid + ",") > -1) { this.LitRight.Text += " checked=\"ckecked\""; }
            this.LitRight.Text += " onclick=\"RigthSelect(this)\" />" + dtb.Rows[i][0].ToString() + "</div>\n";
            this.LitRight.Text += "<div class=\"itemList\">\n";
            // A child menu that has its own children becomes a nested titled block with checkboxes
            // for those children. A child with no children becomes a single checkbox. Checkbox ids
            // join the ancestor Uids with underscores, for example chkFisrt_3_7_20.
            DataTable dtbSub = BLMenuInfo.getDtb("GetSubMemu", " WHERE backId=" + backUid + " order by Sort", "MenuName,Uid");
            // A null table from any nested query stops the render at that point and leaves the
            // markup built so far.
            if (dtbSub == null) { return; }
            for (int j = 0; j < dtbSub.Rows.Count; j++)
            {
                DataTable dtbSubmenu = BLMenuInfo.getDtb("GetSubSubMemu", " WHERE backId=" + dtbSub.Rows[j][1].ToString() + " order by Sort", "MenuName,Uid");
                if (dtbSubmenu == null) { return; }
                if (dtbSubmenu.Rows.Count > 0)
                {
                    this.LitRight.Text += "<div class=\"fg\"></div>\n";
                    this.LitRight.Text += "<div class=\"MemuRight\">\n";
                    this.LitRight.Text += "<div class=\"mrTitle\"><input type=\"checkbox\" id=\"chkFisrt_" + backUid + "_" + dtbSub.Rows[j][1].ToString() + "\" name=\"RightAll\" value=\"" + dtbSub.Rows[j][1].ToString() + "\"";
                    if (right.IndexOf("," + dtbSub.Rows[j][1].ToString() + ",") > -1) { this.LitRight.Text += " checked=\"ckecked\""; }
                    this.LitRight.Text += " onclick=\"RigthSelect(this)\" />" + dtbSub.Rows[j][0].ToString() + "</div>\n";
                    this.LitRight.Text += "<div class=\"itemList\">\n";
                    for (int k = 0; k < dtbSubmenu.Rows.Count; k++)
                    {
                        this.LitRight.Text += "<div class=\"items\"><input type=\"checkbox\" id=\"chkFisrt_" + backUid + "_" + dtbSub.Rows[j][1].ToString() + "_" + dtbSubmenu.Rows[k][1].ToString() + "\" name=\"RightAll\"" + " value=\"" + dtbSubmenu.Rows[k][1].ToString() + "\"";
                        if (right.IndexOf("," + dtbSubmenu.Rows[k][1].ToString() + ",") > -1) { this.LitRight.Text += " checked=\"ckecked\""; }
                        this.LitRight.Text += " onclick=\"RigthSelect(this)\" />" + dtbSubmenu.Rows[k][0].ToString() + "</div>\n";
                    }
                    this.LitRight.Text += "</div>\n";
                    this.LitRight.Text += "</div>\n";
                    // Separators go only between sibling blocks, never after the last one.
                    if (j < dtbSub.Rows.Count - 1)
                    {
                        this.LitRight.Text += "<hr />\n";
                    }
                }
                else
                {
                    this.LitRight.Text += "<div class=\"items\"><input type=\"checkbox\" id=\"chkFisrt_" + backUid + "_" + dtbSub.Rows[j][1].ToString() + "\" name=\"chkFisrtRightAll\" value=\"" + dtbSub.Rows[j][1].ToString() + "\"";
                    if (right.IndexOf("," + dtbSub.Rows[j][1].ToString() + ",") > -1) { this.LitRight.Text += " checked=\"ckecked\""; }
                    this.LitRight.Text += " onclick=\"RigthSelect(this)\" />" + dtbSub.Rows[j][0].ToString() + "</div>\n";
                }
            }
            this.LitRight.Text += "</div>\n";
            this.LitRight.Text += "</div>\n";
            if (i < dtb.Rows.Count - 1)
            {
                this.LitRight.Text += "<hr />\n";
            }
        }
    }

}
