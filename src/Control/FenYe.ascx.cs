/*
 * Pages a list control with one LIMIT/OFFSET query per page. The host sets the table, columns,
 * filter, Count and grid name, then calls ListBind; Go turns a first, prev, next or last command
 * into a new PageIndex and rebinds. These settings are carried through postbacks in the view-state
 * array, whose slot order LoadViewState must match.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using mttShopBL;

/// <summary>
/// 分页：按TableName、ArrFile、Where读出一页记录，捆绑到GridName列表
/// </summary>
public partial class Control_FenYe : UserControl
{
    protected LinkButton btnFirst, btnPrev, btnNext, btnLast;
    protected Literal LitPage;
    public string CkeFrist, GridName, MasterName, Where, TableName, ArrFile;
    public int IsMaster, Count, Type, PageIndex;
    public int PageSize = 10;

    protected override object SaveViewState()
    {
        return new object[] { base.SaveViewState(), CkeFrist, GridName, MasterName, Where, TableName, ArrFile, IsMaster, Count, Type, PageIndex };
    }
    protected override void LoadViewState(object state)
    {
        object[] arr = (object[])state;
        base.LoadViewState(arr[0]);
        CkeFrist = (string)arr[1]; GridName = (string)arr[2]; MasterName = (string)arr[3];
        Where = (string)arr[4]; TableName = (string)arr[5]; ArrFile = (string)arr[6];
        IsMaster = (int)arr[7]; Count = (int)arr[8]; Type = (int)arr[9]; PageIndex = (int)arr[10];
    }
    protected int PageCount
    {
        // Ceiling division with a floor of one: Count 25 and PageSize 10 give (25+9)/10 = 3 pages;
        // Count 0 still gives 1.
        get { return Math.Max(1, (Count + PageSize - 1) / PageSize); }
    }
    public void ListBind()
    {
        // This clamp lets prev and next step past either end; PageIndex 5 with 3 pages becomes 2.
        PageIndex = Math.Max(0, Math.Min(PageIndex, PageCount - 1));
        Control parent = IsMaster == 1 ? Page.Master.FindControl(MasterName) : Page;
        BaseDataList list = (BaseDataList)parent.FindControl(GridName);
        list.DataSource = SqlHelper.getDtb(CkeFrist, "SELECT " + ArrFile + " FROM " + TableName + " " + Where + " LIMIT " + PageSize + " OFFSET " + PageIndex * PageSize);
        list.DataBind();
        LitPage.Text = "第" + (PageIndex + 1) + "/" + PageCount + "页 共" + Count + "条";
    }
    protected void Go(object sender, CommandEventArgs e)
    {
        switch (e.CommandArgument.ToString())
        {
            case "first": PageIndex = 0; break;
            case "prev": PageIndex--; break;
            case "next": PageIndex++; break;
            case "last": PageIndex = PageCount - 1; break;
        }
        ListBind();
    }
}
