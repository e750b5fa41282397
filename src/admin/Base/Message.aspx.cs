/*
 * Lists stored messages through the FenYe1 pager and deletes one when its row is selected.
 * ShowList gives the pager the table, filter, column list and row count, binds it, and then
 * attaches delete confirmations to the rebuilt items. After a delete, the list is shown again from
 * the start.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using SengGuipin;
using mttShopBL;

public partial class admin_Base_Message : conn, IRequiresSessionState
{
    protected Admin_Controls_CurrTool_Panel CurrTool1;
    protected ScriptManager ScriptManager1;
    protected DataList MessageList;
    protected Control_FenYe FenYe1;
    protected UpdatePanel UpdatePanel1;

    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (UserRight(Request.RawUrl.ToLower().Replace("/admin/", "")) == false)
        {//用户没有权限
            Response.Redirect("../FrameMain.aspx?Err=2");
        }
        if (!Page.IsPostBack)
        {//不捆绑数据会报错
            ShowList("");
        }
    }
    void ShowList(string strWhere)
    {
        // The count and the pager's filter use the same strWhere, so the page total matches the
        // listed rows. Newest rows come first, by descending Uid.
        FenYe1.CkeFrist = "adminMess";
        FenYe1.GridName = "MessageList";
        FenYe1.IsMaster = 1;
        FenYe1.MasterName = "ContentPlaceHolder1";
        string strTable = " Message ";
        FenYe1.Where = strWhere + " ORDER BY Uid Desc ";
        FenYe1.Count = Convert.ToInt32(clsCommon.CountTable("showMessageTn", strTable, strWhere, "Uid"));
        FenYe1.TableName = strTable;
        FenYe1.ArrFile = "Uid,MessBit,UserId,byMsId,MessText,MessMail,MessTex,MessMob,MessQQ,MessSkype,MessMsn,MessContent,UserName,MessTime";
        FenYe1.Type = 3;
        FenYe1.ListBind();
        for (int i = 0; i < MessageList.Items.Count; i++)
        {
            LinkButton _btnDelete = (LinkButton)MessageList.Items[i].FindControl("btnDelete");
            clsJavaScript.ShowConfirm(_btnDelete, "确认删除此留言！");
        }
    }
    protected string strUid
    {
        get
        {
            // Reads the Uid literal of the selected list item; it throws when nothing is selected,
            // because SelectedIndex is then -1.
            Literal _Uid = (Literal)MessageList.Items[MessageList.SelectedIndex].FindControl("Uid");
            return _Uid.Text;
        }
    }
    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selection event doubles as the delete action. The row's Uid becomes the delete
        // condition, and the list is rebound afterwards so the removed message disappears.
        string Where = " WHERE Uid=" + strUid;
        BLMessage.Delete(Where);
        ShowList("");
    }
}
