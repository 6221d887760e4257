/*
 * Edits one basic post record of the signed-in customer, using the Id query parameter to choose
 * the record. On the first request the page loads the record into the form, and it fills the level
 * list with that customer's other posts in LevelNo order. On update it loads the same record again
 * by customer and Id and copies the form values onto it. It saves with Edit only when the loaded
 * Id matches the requested one, then shows either a page message or red tip text.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;

public partial class BasicPost_BasicPostEdit : BasePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only an Id that parses above the default counts as an edit; a missing or unparsable
            // Id falls back to the default and takes the else branch.
            if (Utility.StrToInt(Request.QueryString[UtilityConstant.RequestParams.Id], UtilityConstant.DefaultValue.IntegerDefaultValue) > UtilityConstant.DefaultValue.IntegerDefaultValue)
            {
                int selectId = Utility.StrToInt(Request.QueryString[UtilityConstant.RequestParams.Id], UtilityConstant.DefaultValue.IntegerDefaultValue);
                BasicPost basicpostModel = new BasicPost().Get(sessionUser.CustomerID, selectId);
                txtName.Text = basicpostModel.Name;
                // Leaves the record itself out of the level list, so a post cannot be chosen as
                // its own level.
                string sql = " Select * from Tz_BasicPost where Status=" + UtilityConstant.StatusLogic.StatusNormal + "  and CustomerId="+ sessionUser.CustomerID +" and  Id<>" + basicpostModel.Id + " order by LevelNo";
                Utility.BasicPostInfoAllToDropDownListControl(drpLevelNo,sql);
                // The stored level is preselected only when it is above the default, so an unset
                // level leaves the list's own first selection.
                if (basicpostModel.LevelNo > UtilityConstant.DefaultValue.IntegerDefaultValue)
                    drpLevelNo.SelectedValue = Utility.DropDownListSelectedValue(basicpostModel.LevelNo.ToString());
                txtMemo.Text = basicpostModel.Memo;
                chkIsParty.Checked = basicpostModel.IsParty;
                basicPostName = "编辑基础岗位--"+basicpostModel.Name;
                // The title gets the HTML-encoded name, while basicPostName above gets the raw
                // name.
                Title= "编辑基础岗位--" + Server.HtmlEncode(basicpostModel.Name);
            }
            else
            {
                // With no valid Id, the list holds all of the customer's posts with status 1,
                // since there is no record to leave out.
                string sql = "Select * from Tz_BasicPost where Status=1  and CustomerId=" + sessionUser.CustomerID + " order by LevelNo";
                Utility.BasicPostInfoAllToDropDownListControl(drpLevelNo, sql);
            }
        }
    }

    protected void btnReturn_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("BasicPostIndex.aspx");
    }

    protected void btnUpdate_Click(object sender, System.EventArgs e)
    {
        string errorInfo = UtilityConstant.ExecuteStatus.ExecuteSuccess;
        ResultMessage resultmessage = new ResultMessage();
        BasicPost basicpostInfo = new BasicPost();
        int iUserId = Utility.StrToInt(Request.QueryString[UtilityConstant.RequestParams.Id], UtilityConstant.DefaultValue.IntegerDefaultValue);
        basicpostInfo = basicpostInfo.Get(sessionUser.CustomerID, iUserId);
        // A mismatch happens when Get returns a record whose Id is not the requested one, for
        // example when the Id is 5 and no matching record is found for this customer; the fields
        // are still filled below, but Edit is skipped.
        if (iUserId != basicpostInfo.Id)
        {
            resultmessage.IsSuccess = false;
            resultmessage.InfoType = UtilityConstant.ResultInfoType.ResultError;
            resultmessage.Info = "假参数";
            errorInfo = "假参数";
        }
        basicpostInfo.Name = txtName.Text.ToString().Trim();
        basicpostInfo.LevelNo = Utility.StrToInt(drpLevelNo.SelectedValue, UtilityConstant.DefaultValue.IntegerDefaultValue);
        basicpostInfo.IsParty = chkIsParty.Checked;
        basicpostInfo.Memo = Utility.StrToString(txtMemo.Text, UtilityConstant.DefaultValue.DefaultValueString);
        basicpostInfo.Status = UtilityConstant.StatusLogic.StatusNormal;
        basicpostInfo.LastModifiedBy = sessionUser.UserId;
        basicpostInfo.LastModifiedTime = DateTime.Now;
        bool iResult = false;

        if (errorInfo.Equals(UtilityConstant.ExecuteStatus.ExecuteSuccess))
        {
            iResult = basicpostInfo.Edit();
            if (iResult)
            {
                resultmessage.IsSuccess = true;
                resultmessage.InfoType = UtilityConstant.ResultInfoType.ResultInfo;
                resultmessage.Info = UtilityConstant.InfoMessage.UpdateFinish;
                Utility.PageMessage(this, resultmessage);
                // Returning here stops the tip text below from being set after a successful save.
                return;
            }
            else
            {
                resultmessage.IsSuccess = false;
                resultmessage.InfoType = UtilityConstant.ResultInfoType.ResultError;
                resultmessage.Info = UtilityConstant.ErrorMessage.UpdateError;
                errorInfo = UtilityConstant.ErrorMessage.UpdateError;
            }
        }

        // The mismatch error or the failed Edit both reach this point with a non-success errorInfo
        // and show it in red.
        if (!errorInfo.Equals(UtilityConstant.ExecuteStatus.ExecuteSuccess))
        {
            TipInfo.ForeColor = Color.Red;
            TipInfo.Text = errorInfo;
        }
        else
        {
            TipInfo.ForeColor = Color.Blue;
            TipInfo.Text = UtilityConstant.InfoMessage.OperateFinish;

        }
    }

}
