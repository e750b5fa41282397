/*
 * Manages a list of contact entries in an editable DataGrid. Each entry has a name, a number and a
 * type code. Insert adds a blank record and reloads the page, so the new entry is filled in
 * through edit mode. Edit and cancel set EditItemIndex and rebind the grid. itemDb swaps the
 * read-only literals for input controls in the edited row. Update and delete find their record
 * through the row's Uid literal.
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
public partial class admin_Base_fdqq : conn
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            getFdqq();
        }
    }
    protected void BtnInsert_Click(object sender, EventArgs e)
    {

        Md_Fdqq mtFdqq = new Md_Fdqq();
        mtFdqq.qqName = "";
        mtFdqq.qqNo = "";
        // A blank entry gets type 0, which the grid query shows as QQ.
        mtFdqq.stype = 0;
        BLFdqq.Insert(mtFdqq);
        Response.Redirect("fdqq.aspx");
    }
    protected void getFdqq()
    {
        // The CASE turns the stored codes 0, 1 and 2 into QQ, Skype and Msn. Any other code has no
        // ELSE branch, so it yields null.
        DataTable dtbqq = BLFdqq.getDtb("updateTn", " WHERE 1=1 ", " Uid,qqName,qqNo,case stype when '0' then 'QQ' when '1' then 'Skype' when '2' then 'Msn' end as stype ");
        DataGrid1.DataSource = dtbqq;
        DataGrid1.DataBind();
        // Delete confirmations are attached after every bind, because rebinding recreates the
        // rows.
        for (int i = 0; i < DataGrid1.Items.Count; i++)
        {
            LinkButton linkDelete = (LinkButton)DataGrid1.Items[i].FindControl("btnDelete");
            clsJavaScript.ShowConfirm(linkDelete, "确认删除，删除后数据不可恢复！");
        }
    }
    protected void EditData(Object sender, DataGridCommandEventArgs e)
    {
        DataGrid1.EditItemIndex = e.Item.ItemIndex;
        getFdqq();
    }
    protected void CancelEdit(Object sender, DataGridCommandEventArgs e)
    {
        DataGrid1.EditItemIndex = -1;
        getFdqq();
    }
    protected void itemDb(Object sender, DataGridItemEventArgs e)
    {
        // itemDb runs for every bound row, but only the row in edit mode is changed.
        if (e.Item.ItemType == ListItemType.EditItem)
        {
            Literal LitqqNo = (Literal)e.Item.FindControl("LitqqNo");
            LitqqNo.Visible = false;
            Literal Litqqname = (Literal)e.Item.FindControl("Litqqname");
            Litqqname.Visible = false;
            Literal Litstype = (Literal)e.Item.FindControl("Litstype");
            Litstype.Visible = false;
            DropDownList dropstype = (DropDownList)e.Item.FindControl("dropstype");
            for (int i = 0; i < dropstype.Items.Count; i++)
            {
                // Matching is by item text against the shown label. A row showing "Skype" selects
                // the item with that text, and the update then posts that item's value.
                if (Litstype.Text == dropstype.Items[i].Text)
                {
                    dropstype.Items[i].Selected = true;
                }
                else
                {
                    dropstype.Items[i].Selected = false;
                }
            }
            dropstype.Visible = true;
            TextBox txtqqNo = (TextBox)e.Item.FindControl("txtqqNo");
            txtqqNo.Text = LitqqNo.Text;
            txtqqNo.Visible = true;
            TextBox txtqqname = (TextBox)e.Item.FindControl("txtqqname");
            txtqqname.Text = Litqqname.Text;
            txtqqname.Visible = true;
        }
    }
    protected void DataGrid1_DeleteCommand(object sender, DataGridCommandEventArgs e)
    {

        if (e.CommandName == "Delete")
        {
            Literal litUid = (Literal)e.Item.FindControl("Uid");
            string sqlWhere = "WHERE Uid=" + litUid.Text + "";
            BLFdqq.Delete(sqlWhere);
            getFdqq();
        }
    }
    protected void UpdateData(Object sender, DataGridCommandEventArgs e)
    {
        DropDownList dropstype = (DropDownList)e.Item.FindControl("dropstype");

        TextBox txtqqNo = (TextBox)e.Item.FindControl("txtqqNo");
        TextBox txtqqname = (TextBox)e.Item.FindControl("txtqqname");
        Md_Fdqq mtFdqq = new Md_Fdqq();
        mtFdqq.stype = Convert.ToInt32(dropstype.SelectedValue);
        mtFdqq.qqNo = clsCommon.FilterHTML(txtqqNo.Text, 15);
        mtFdqq.qqName = clsCommon.FilterHTML(txtqqname.Text, 15);

        Literal litUid = (Literal)e.Item.FindControl("Uid");
        string strwhere = "WHERE Uid=" + litUid.Text;

        BLFdqq.Update(mtFdqq, strwhere);

        // Redirecting reloads the page with no row in edit mode.
        Response.Redirect("fdqq.aspx");
    }
}
