/*
 * Renders the trace of a workflow process as a grid of its activity assignments. Page_Load reads
 * query-string switches that set layout fields and the detail-view flag. On first load it fetches
 * the process, fills the subject and deadline labels and binds the trace table; column visibility
 * is adjusted on every request. gvWorkList_RowDataBound formats each data row using canviewdetail
 * and bizOID, so those must be set before binding. JudgeShowAssign is called from the markup to
 * build an optional id string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;
using norviNia.Utility;

public partial class CurWork_TraceEntryList: BasePage {
	#region ATTRIBUTES
	/// <summary>
	/// Set only when fromarc=1; otherwise it stays false and performer names get no detail link.
	/// </summary>
	protected bool canviewdetail;
	private Process proc;
	private SysBizInfo.SysBizString cfg;
	protected long procOID, bizOID;
	protected int isinfrm;
	#endregion
	#region PAGEMETHODS
	protected void Page_Load( object sender, EventArgs e ) {
		// Expiring now with no-cache makes the browser refetch the trace each time instead of
		// showing a stale list.
		Response.Cache.SetExpires( DateTime.Now );
		Response.Cache.SetCacheability( HttpCacheability.NoCache );

		//是否在框架中显示

		int.TryParse( Request.QueryString[ "infrm" ], out isinfrm );
		// Inside a frame the table gets a small margin and 95% width instead of the 0 and 100%
		// defaults.
		if ( isinfrm == 1 ) {
			tbmargin = "5";
			tbwidth = "95%";
		}
		cfg = SysBizInfo.SysBizString.Instance;
		if ( Request.QueryString[ "fromarc" ] == "1" ) {
			// In archive views, detail viewing is open to top-most users or to users holding the
			// named right.
			canviewdetail = NewAssistant.TopMostUserOIDs.Contains( NewAssistant.CurrentUserOID ) || NewAssistant.IsCurrentUserHasRight( "归档环节明细查看权" );
		}
		if ( Request.QueryString[ "notitle" ] == "1" ) {
			subjectDisplay = "none";
		} else {
			subjectDisplay = "inline";
		}
		long.TryParse( Request.QueryString[ "proc" ], out procOID );
		if ( !IsPostBack ) {
			HandlerBll handler = new HandlerBll( );
			proc = handler.getproc( procOID );

			// When no process is found the response holds only the handler error, and the return
			// also skips the column adjustments below.
			if ( proc == null ) {
				Response.Clear( );
				Response.Write( handler.Error );
				return;
			}
			bizOID = proc.BizOID;

			hlSubject.Text = string.Format( "工作主题：{0}", NewAssistant.ReplaceForInnerText( proc.Subject ) );
			if ( proc.BizOID > 0 ) {
				hlSubject.ToolTip = "点击查看流程图示";
				hlSubject.NavigateUrl = string.Format( "javascript:ShowProcImg({0});", proc.Oid );
			}
			// MinValue means no deadline; if the format string throws, the placeholder text is
			// shown instead.
			if ( proc.LimitDate != DateTime.MinValue ) {
				string strLimitDateTime = "[格式异常]";
				try {
					strLimitDateTime = proc.LimitDate.ToString( cfg.TimeLimitUIFormat );
				} catch {
				}
				lbProcLmt.Text = string.Format( cfg.ProcDelayedTipFmt2, strLimitDateTime );
				if ( proc.IsDelayed ) {
					lbProcLmt.CssClass = "redlabel";
				}
			}

			CurWorkBll curwork = new CurWorkBll( );
			DataTable dt = curwork.GetTraceEntryList( procOID );
			gvWorkList.DataSource = dt;
			gvWorkList.DataBind( );
		}
		if ( !NewAssistant.ParseConfigBoolean( "TotalizeDelayedTime", true ) ) {
			// Hides the fourth column from the end when TotalizeDelayedTime is false; the setting
			// defaults to true.
			gvWorkList.Columns[ gvWorkList.Columns.Count - 4 ].Visible = false;
		}
		if ( bizOID == 0 ) {
			gvWorkList.Columns[ 1 ].Visible = false;
		}
	}
	#endregion
	#region UI EVENTS
	protected void gvWorkList_RowDataBound( object sender, GridViewRowEventArgs e ) {
		if ( e.Row.RowType == DataControlRowType.DataRow ) {
			DataRowView drv = ( DataRowView )e.Row.DataItem;
			// The row whose AssignOID equals the hlassign query value is shown in bold.
			if ( drv[ "AssignOID" ].ToString( ) == Request.QueryString[ "hlassign" ] ) {
				foreach ( TableCell cell in e.Row.Cells ) {
					cell.CssClass = "boldtxt";
				}
			}
			ActivityState st = ActivityState.RESERVED;
			// A null state falls back to RESERVED so the casts and comparisons below don't fail on
			// DBNull.
			if ( drv[ "ActState" ] != DBNull.Value ) {
				st = ( ActivityState )drv[ "ActState" ];
			}
			// A cancel-info link is added only for terminated activities that record a cancelling
			// user.
			if ( st == ActivityState.Terminated && ( long )drv[ "ActCancelUserOID" ] > 0 ) {
				HyperLink hl = ( HyperLink )e.Row.FindControl( "hlState" );
				hl.ToolTip = "点击查看取消信息";
				hl.NavigateUrl = string.Format( "javascript:viewactcancelinfo({0})", drv[ "AssignOID" ] );
			}
			//责任人第一级显示

			HyperLink hlp = ( HyperLink )e.Row.FindControl( "hlPerformer" );
			hlp.Text = drv[ "Performer" ].ToString( ).Trim( );
			if ( canviewdetail ) {

				hlp.NavigateUrl = string.Format( "javascript:viewdetail({0});", drv[ "AssignOID" ] );
			}

			string consigner = drv[ "Consigner" ].ToString( ).Trim( );
			// A non-empty consigner restyles the performer link and puts the consigner in cell 2's
			// tooltip.
			if ( consigner.Length > 0 ) {
				hlp.CssClass = "weituohref";
				e.Row.Cells[ 2 ].ToolTip = consigner;
			}
			Label l;
			l = ( Label )e.Row.FindControl( "lbActLmt" );

			l.Text = drv[ "LimitTime" ].ToString( );
			// The deadline turns red only for running or ready activities; other states keep the
			// normal style even when delayed.
			if ( st == ActivityState.Running || st == ActivityState.Ready ) {
				if ( ( bool )drv[ "IsDelayed" ] ) {
					l.CssClass = "redlabel";
				}
			}

			l = ( Label )e.Row.FindControl( "lbActivityName" );
			string name = drv[ "ActivityName" ].ToString( ).Trim( );
			if ( name.Length > 0 ) {
				l.ToolTip = name;
				string s = BaseHelper.GetSubStringByByteLen( name, 0, 30 );
				// If cutting to the limit of 30 shortened the name, an ellipsis marks the cut, and
				// the full name stays in the tooltip.
				if ( s.Length < name.Length ) {
					s += "…";

				}
				// Angle brackets are escaped because Label text is written out unencoded.
				l.Text = s.Replace( "<", "&lt;" ).Replace( ">", "&gt;" );
				if ( bizOID > 0 ) {
					l.Attributes[ "onclick" ] = string.Format( "viewactinfo({0})", drv[ "ActivityOID" ] );
					l.CssClass = "hreflabel2";
				}
			}

			l = ( Label )e.Row.FindControl( "lbDelayReason" );
			string s1 = drv[ "DelayReason" ].ToString( ).Trim( );
			if ( s1.Length > 0 ) {
				l.ToolTip = s1;
				// Same pattern as the activity name, with a limit of 10 and a click that opens the
				// full reason.
				string s2 = BaseHelper.GetSubStringByByteLen( s1, 0, 10 );
				if ( s2.Length < s1.Length ) {
					s2 += "…";
				}
				l.Text = s2.Replace( "<", "&lt;" ).Replace( ">", "&gt;" );
				l.Attributes[ "onclick" ] = "viewtitle('查看延迟原因', this)";
				l.CssClass = "hreflabel2";
			}

			l = ( Label )e.Row.FindControl( "lbOpinion" );
			string s3 = drv[ "Opinion" ].ToString( ).Trim( );
			if ( s3.Length > 0 ) {
				l.ToolTip = s3;
				string s4 = BaseHelper.GetSubStringByByteLen( s3, 0, 50 );
				if ( s4.Length < s3.Length ) {
					s4 += "…";
				}
				l.Text = s4.Replace( "<", "&lt;" ).Replace( ">", "&gt;" );
				l.Attributes[ "onclick" ] = "viewtitle('查看处理意见', this)";
				l.CssClass = "hreflabel2";
			}
		}
		// Runs for every row type, header and footer included.
		ChangeRowColor( e );
	}

	/// <summary>
	/// Returns the assignment, activity and process ids joined by commas when ShowAssignOID is "1",
	/// and an empty string otherwise; e.g. 12 and 34 with procOID 56 give 12,34,56. cfg is fetched
	/// here as well in case it is still unset.
	/// </summary>
	protected string JudgeShowAssign( object vAssignOID, object vActivtyOID ) {
		if ( cfg == null ) {
			cfg = SysBizInfo.SysBizString.Instance;
		}
		if ( cfg.ShowAssignOID == "1" ) {
			return string.Format( "{0},{1},{2}", vAssignOID, vActivtyOID, procOID );
		} else {
			return "";
		}
	}
	#endregion

	/// <summary>
	/// Defaults for the markup; Page_Load overrides them from the notitle and infrm switches.
	/// </summary>
	protected string subjectDisplay = "inline", tbmargin = "0", tbwidth = "100%";
}
