/*
 * Sets up a host frame for submitting or returning a work item. Page_Load maps the cnturl query
 * value, which may be a shortcut token or a session key, to the page to load and the keys to
 * remove. It then percent-encodes quotes and spaces and checks the result with IsFrameUrlAllowed,
 * falling back to about:blank.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class CurWork_submitbkfrm: System.Web.UI.Page {
	protected long assignOID;
	protected string cnturl;
	protected string removekeys;

	protected void Page_Load( object sender, EventArgs e ) {
		long.TryParse( Request.QueryString[ "AssignOID" ], out assignOID );

		if ( Request.QueryString[ "sborbk" ] == "1" ) {
			deftitle = "工作项提交";
			if ( Request.QueryString[ "isbk" ] == "1" ) {
				deftitle = "工作项退回";
			}
		}
		if ( Request.QueryString[ "hdfrm" ] == "1" ) {
			hdfrmdisplay = "block";
		}
		removekeys = Request.QueryString[ "removekeys" ] + "";
		cnturl = Request.QueryString[ "cnturl" ] + "";

		cnturl = cnturl.Trim( );
		//处理退回到业务受理界面状态
		if ( cnturl == "_bizback" ) {
			cnturl = string.Format( "bizback.aspx?insbfrm=1&assign={0}", assignOID );
			removekeys = string.Format( "back_AIList_{0}", assignOID );
		}//处理退回到自由工作界面
		else if ( cnturl == "_freeback" ) {
			cnturl = string.Format( "NewGoBackFreeWork.aspx?insbfrm=1&assign={0}", assignOID );
			removekeys = string.Format( "back_AIList_{0}", assignOID );
		}//处理自由工作经传阅提交界面
		else if ( cnturl == "_freesubmit" ) {
			cnturl = string.Format( "FreeWorkMultiSubmit.aspx?insbfrm=1&assign={0}", assignOID );
		}//处理取值后清除的情况
		else if ( cnturl.StartsWith( "_session_" ) && cnturl.Length > 9 ) {
			string sessionkey = cnturl.Substring( 9 );
			if ( Session[ sessionkey ] != null ) {
				cnturl = Session[ sessionkey ].ToString( );
			}
			Session.Remove( sessionkey );
			cnturl = cnturl.Trim( );
		}//处理结单界面
		else if ( cnturl == "_finishwk" ) {
			cnturl = string.Format( "finishwk.aspx?assign={0}", assignOID );
			removekeys = string.Format( "finish_pi_{0}", assignOID );

		}

		cnturl = cnturl.Replace( "\"", "%22" ).Replace( " ", "%20" );
		if ( cnturl == "" || !IsFrameUrlAllowed( cnturl ) ) {
			cnturl = "about:blank";
		}

	}

	/// <summary>
	/// Accepts relative URLs and http or https ones. After HTML-decoding and dropping spaces and
	/// control characters, the part before the first slash, backslash, ? or # must contain no
	/// &amp;, and if it has a colon it must start with http or https; javascript:x is rejected,
	/// page.aspx?a=1 passes.
	/// </summary>
	private static bool IsFrameUrlAllowed( string url ) {
		string decoded = HttpUtility.HtmlDecode( url ) ?? "";
		StringBuilder sb = new StringBuilder( decoded.Length );
		foreach ( char c in decoded ) {
			if ( c > ' ' ) {
				sb.Append( c );
			}
		}
		string compact = sb.ToString( );
		int end = compact.IndexOfAny( new char[] { '/', '\\', '?', '#' } );
		string head = end >= 0 ? compact.Substring( 0, end ) : compact;
		if ( head.IndexOf( '&' ) >= 0 ) {
			return false;
		}
		int colon = head.IndexOf( ':' );
		if ( colon < 0 ) {
			return true;
		}
		string scheme = head.Substring( 0, colon );
		return scheme.Equals( "http", StringComparison.OrdinalIgnoreCase )
			|| scheme.Equals( "https", StringComparison.OrdinalIgnoreCase );
	}
	protected string hdfrmdisplay = "none";
	protected string deftitle = "易协流程管理系统";
}
