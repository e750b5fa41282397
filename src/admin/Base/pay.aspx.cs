/*
 * Loads the one online-payment record's id, number and password into text boxes. Saving sends the
 * edited values to Update with an empty WHERE clause.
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

public partial class admin_Base_pay : conn
{
    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataTable dtbonline = BLOnlinePay.getDtb("GetAliPay", "", "payNo,payId,payPwd");
            // Fields stay empty when there is no record or the query returns null.
            if (dtbonline != null && dtbonline.Rows.Count > 0)
            {
                txtpayId.Text = dtbonline.Rows[0]["payId"].ToString();
                txtpayNo.Text = dtbonline.Rows[0]["payNo"].ToString();
                txtpayPwd.Text = dtbonline.Rows[0]["payPwd"].ToString();
            }
        }
    }
    protected void BtnArchive_Click(object sender, EventArgs e)
    {

        Md_OnlinePay mpay=new Md_OnlinePay();
        mpay.payId = clsCommon.FilterHTML(txtpayId.Text);
        mpay.payNo = clsCommon.FilterHTML(txtpayNo.Text);
        // payPwd is assigned only when the box has non-blank text. Otherwise the model's payPwd is
        // left unset.
        if (txtpayPwd.Text.Trim() != "")
        {
            mpay.payPwd = clsCommon.FilterHTML(txtpayPwd.Text);
        }
        BLOnlinePay.Update(mpay, "");
        Response.Redirect("pay.aspx");
    }
}
