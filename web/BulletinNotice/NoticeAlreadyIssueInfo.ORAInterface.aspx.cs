/*
 * Shows the read log of one notice archive. On the first request, Page_Load reads archiveOID from
 * the query string, Load binds the grid to rows filtered by that ID, and then the title and
 * content are filled. GetFullDepName separately looks up a user's full department path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using norviNia.ORAInterface;
using norviNia.Web.Business.BulletinInfoManagementBase;
using norviNia.Web.DataEntity.BulletinInfoManagementEntity;
using System.Collections.Specialized;

public partial class BulletinNotice_NoticeAlreadyIssueInfo : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string strCount = norviNia.Web.Business.WebHelper.GetQueryString("archiveOID") as string;
            // Without an archiveOID, nothing is bound and the labels keep their markup text.
            if (!string.IsNullOrEmpty(strCount))
            {
                Load(int.Parse(strCount));
                LabTitle.Text = "您已经发布了《" + Planobj.Notice.instructions + "》";
                this.TxtContent.Text = this.ShowReadInfoNoice();
            }
        }
    }

    #region 界面数据绑定
    /// <summary>
    /// 根据主键ID加载数据
    /// </summary>
    private void Load(int keyOID)
    {
        // The key is passed as text, so keyOID 42 adds a bulletinnotice.ArchiveOID parameter with
        // value "42".
        QueryTable1[0].PreWhereParameters.Add(new norviNia.Web.Common.PreWhereParameter("bulletinnotice.ArchiveOID", typeof(int), string.Format("{0}", keyOID)));
        this.NoticeReadLog.DataSource = QueryTable1[0];
        this.NoticeReadLog.DataBind();

    }

    public string GetFullDepName(long userOID)
    {
        IAppParamsService appParams = CoreInterfaceFactory.AppParamsService;
        IUserQueryService user = CoreInterfaceFactory.UserQueryService;
        StringDictionary sdQuery = new StringDictionary();

        sdQuery.Add("userOID", userOID.ToString());
        // The level range comes from application parameters, not from the caller.
        sdQuery.Add("startLevel", appParams.CompanyLevel.ToString());
        sdQuery.Add("endLevel", appParams.TopDepLevel.ToString());

        IDataReader dr;

        user.GetDetailData(sdQuery, out dr);

        // Only the first row counts, because the loop returns on it and the using block disposes
        // the reader; a null reader or no rows gives "".
        if (dr != null)
        {
            using (dr)
            while (dr.Read())
            {
                string name = dr["fullName"].ToString();
                // Slashes become backslashes, so "A/B" is returned as "A\B".
                name = name.Replace('/', '\\');

                return name;
            }
        }
        return "";

    }


    #endregion

}
