/*
 * Builds the calendar control's child tree and exposes a way to create it. The constructor sets
 * the control's virtual path. During framework initialization the control creates a styled
 * TextBox, hands it to the base class as its Calendar field and adds it as a child. A separate
 * factory class holds a static method that returns a new instance of the control.
 */
namespace ASP {
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class common_usercontrol_aspnetcalendar_ascx : global::UserControl_AspnetCalendar {

        #region Fields and Constructors
        /// <summary>
        /// Static, so it is shared by every instance; the first constructed instance sets it to
        /// true.
        /// </summary>
        private static bool @__initialized;
        [DebuggerNonUserCode()]
        public common_usercontrol_aspnetcalendar_ascx() {
            // Relative URLs used inside the control resolve against the folder of this path.
            this.AppRelativeVirtualPath = "~/common/UserControl/AspnetCalendar.ascx";
            if ((global::ASP.common_usercontrol_aspnetcalendar_ascx.@__initialized == false)) {
                global::ASP.common_usercontrol_aspnetcalendar_ascx.@__initialized = true;
            }
        }
        #endregion

        #region Methods and Indexers
        [DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlCalendar() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            // This replaces the TextBox the base constructor created, so from here on the base
            // Text and Width properties read and write this box.
            base.Calendar = @__ctrl;
            // The skin is applied before the explicit width and inline style, so those later
            // assignments win over any skin values.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Calendar";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(160D, global::System.Web.UI.WebControls.UnitType.Pixel);
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:solid 1px #93BEE2;background: #fff;");
            return @__ctrl;
        }

        [DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.common_usercontrol_aspnetcalendar_ascx @__ctrl) {
            global::System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlCalendar();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Registering the box as a parsed child makes it render and take part in the control's
            // lifecycle.
            @__parser.AddParsedSubObject(@__ctrl1);
        }

        [DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first and the child tree is built after it, so the box
            // exists before the base class's Page_Load runs.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
        #endregion
    }

}
namespace __ASP {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_etm2gun7 {

        #region Fields and Constructors
        /// <summary>
        /// The constructor is private, so the class is used only through its static method.
        /// </summary>
        private FastObjectFactory_app_web_etm2gun7() {
        }
        #endregion

        #region Methods and Indexers
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_common_usercontrol_aspnetcalendar_ascx() {
            return new global::ASP.common_usercontrol_aspnetcalendar_ascx();
        }
        #endregion
    }

}
