/*
 * Lets an admin edit the files of the current site template. The first load lists the template
 * folder in a grid, selects its first row and loads that file into a text box. Choosing another
 * row loads that file instead, and saving writes the text back to the selected file. The folder
 * path is held in a static field and the file name in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SengGuipin;
using mttShopBL;

public partial class admin_Base_EditTemplate : conn
{
    clsCookie cookie = new clsCookie();
    /// <summary>
    /// Kept in ViewState so the selected file name survives postbacks such as the save click.
    /// </summary>
    protected string strFileName { get { return (string)ViewState["strFileName"]; } set { ViewState["strFileName"] = value; } }
    protected static string strFilePath = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            showList();
            read();
        }
    }
    protected void showList()
    {
        DataTable dtbase = webBase();
        // For example, a TempName of "blue" maps "~/templets/blue/" to a physical path ending in a
        // separator, so file names can be appended directly.
        strFilePath = Server.MapPath("~/templets/" + dtbase.Rows[0]["TempName"].ToString() + "/");
        DataGrid1.DataSource = clsFileOperations.ShowFolder(strFilePath, true);
        DataGrid1.DataBind();
        if (DataGrid1.Items.Count>0)
        {
            DataGrid1.SelectedIndex = 0;
            // Cell 2 holds the file name. On an empty folder strFileName stays unset.
            strFileName = DataGrid1.SelectedItem.Cells[2].Text;
        }
        
    }
    /// <summary>
    /// 读取
    /// </summary>
    protected void read()
    {
        this.txtFile.Text = clsFileOperations.readFile(strFilePath + strFileName, "utf-8");
    }
    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        strFileName = DataGrid1.SelectedItem.Cells[2].Text;
        read();
    }
    /// <summary>
    /// 保存
    /// </summary>
    protected void BtnArchive_Click(object sender, EventArgs e)
    {
        // The old file is deleted first, so newFile writes the edited text as a new UTF-8 file.
        clsFileOperations.DeleteFile(strFilePath + strFileName);
        clsFileOperations.newFile(strFilePath + strFileName, txtFile.Text, "utf-8");
        clsJavaScript.ShowAndRedirect("模板编辑成功！", "EditTemplate.aspx");
    }
    
}
