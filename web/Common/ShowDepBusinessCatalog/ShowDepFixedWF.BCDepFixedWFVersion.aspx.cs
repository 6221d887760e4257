/*
 * Shows the fixed workflows of one department, named by the BCDepCode query string, in a pageable
 * GridView and flags the one whose OID matches the BCModelCode query string. dtbind fetches the
 * list through BCDepFixedWFBL, adds a state flag, sorts it by the static sort fields when set, and
 * binds it; paging rebinds through the same method. The model code is kept in
 * Session["BCDepModel"], which dtbind writes and setValueForNowInstance reads back, so the latter
 * depends on dtbind having run earlier in the session.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Utilities;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.Utility;



    public partial class Common_ShowDepBusinessCatalog_ShowDepFixedWF : BasePage
    {
        #region  变量

        BCDepFixedWFBL BLL = new BCDepFixedWFBL();
        BCDepFixedWFEntity BCDepFixedWFEntity = new BCDepFixedWFEntity();

        //排序 “asc”正序,“desc”倒序
        static string _Sort;
        /// <summary>
        /// Static, like _Sort, so one value is shared by every request and user of this page in the
        /// application domain; sorting happens only when both are non-null.
        /// </summary>
        static string _SortDirection;
        /// <summary>
        /// Last page index applied by CtrlGrid_PageIndexChanging, also shared across all users
        /// because it is static.
        /// </summary>
        static int _pagerindex;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ViewState["_SortDirection"] = "DESC";
                dtbind();
            }
        }

        /// <summary>
        /// 重新绑定数据
        /// </summary>
        protected void dtbind()
        {
            // Reset first so a request without BCDepCode still leaves a known value; "0" means no
            // model chosen and makes setValueForNowInstance do nothing.
            Session["BCDepModel"] = "0";
            if (Request.QueryString["BCDepCode"] != null)
            {
                string DepCode = Request.QueryString["BCDepCode"].ToString();
                if (Request.QueryString["BCModelCode"] != null)
                {
                    Session["BCDepModel"] = Request.QueryString["BCModelCode"].ToString();
                }
                else
                {
                    Session["BCDepModel"] = "0";
                }
                if (DepCode != "")
                {

                    var datalist = from BCDepFixedWF in BLL.GetBCDepFixedWF(DepCode)
                                   select new
                                   {
                                       BCDepFixedWF.Name,
                                       BCDepFixedWF.Code,
                                       Createtime = BCDepFixedWF.Createtime,
                                       BCDepFixedWF.userName,
                                       BCDepFixedWF.OID,
                                       state = Session["BCDepModel"].ToString() == BCDepFixedWF.OID.ToString() ? "1" : "0"
                                   };
                    if (_Sort != null && _SortDirection != null)
                    {
                        // Only the exact string "asc" sorts ascending; any other non-null
                        // direction takes the descending branch, and a _Sort outside the four
                        // names keeps the order from GetBCDepFixedWF.
                        if (_SortDirection == "asc")
                        {
                            switch (_Sort)
                            {
                                case "Name":
                                    datalist = datalist.OrderBy(A => A.Name);
                                    break;
                                case "Code":
                                    datalist = datalist.OrderBy(A => A.Code);
                                    break;
                                // The label is "CreateTime" while the property is Createtime;
                                // _Sort must use this exact spelling.
                                case "CreateTime":
                                    datalist = datalist.OrderBy(A => A.Createtime);
                                    break;
                                case "userName":
                                    datalist = datalist.OrderBy(A => A.userName);
                                    break;

                            }
                        }
                        else
                            switch (_Sort)
                            {
                                case "Name":
                                    datalist = datalist.OrderByDescending(A => A.Name);
                                    break;
                                case "Code":
                                    datalist = datalist.OrderByDescending(A => A.Code);
                                    break;
                                case "CreateTime":
                                    datalist = datalist.OrderByDescending(A => A.Createtime);
                                    break;
                                case "userName":
                                    datalist = datalist.OrderByDescending(A => A.userName);
                                    break;
                            }
                    }
                    CtrlGrid.DataSource = datalist;
                    CtrlGrid.DataBind();
                }
                else
                {
                    // An empty string enumerates no items, so binding it leaves the grid with zero
                    // rows.
                    CtrlGrid.DataSource = "";
                    CtrlGrid.DataBind();
                }
            }
            else
            {
                CtrlGrid.DataSource = "";
                CtrlGrid.DataBind();
            }
        }

        protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }

        protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // When the requested page equals the stored index, CtrlGrid.PageIndex is left as is;
            // either way the data is rebound, since a grid bound through DataSource needs its data
            // again to render.
            if (e.NewPageIndex == _pagerindex)
            { e.NewPageIndex = _pagerindex; }
            else
            {
                CtrlGrid.PageIndex = e.NewPageIndex;
                _pagerindex = e.NewPageIndex;
            }
            dtbind();
        }

        /// <summary>
        /// 设置选中的固定流程为该部门默认工作流模型
        /// </summary>
        protected void setValueForNowInstance()
        {
            // Throws NullReferenceException if Session["BCDepModel"] was never stored in this
            // session.
            string oid = Session["BCDepModel"].ToString();
            if (oid != "0")
            {
                // Session["UserId"] must be a string or null, or the cast throws; success is
                // signalled only by the exact string "true".
                string status = Call.SetValueForNInsByBCModle("", oid, (string)Session["UserId"], out Call.ErrorMsg);
                if (status != "true")
                    WebMessageBox.Show(Call.ErrorMsg);
            }
        }
        /// <summary>
        /// 返回部门业务目录编码
        /// </summary>
        protected string BCCode()
        {
            if (Request.QueryString["BCDepCode"] != null)
            {
                string DepCode;
                DepCode = Request.QueryString["BCDepCode"].ToString();
                // Each call with a non-empty code also runs setValueForNowInstance, so repeated
                // calls repeat it; an absent or empty code returns "" and applies nothing.
                if (DepCode != "")
                {
                    setValueForNowInstance();
                    return DepCode;
                }
            }
            return "";
        }
    }
