/*
 * Collects one creation method per Archives page class, each returning a new instance of that page
 * typed as object. The class has a private constructor and only static members, so it is used
 * solely through these methods.
 */
namespace __ASP {
    
    
    /// <summary>
    /// FastObjectFactory_app_web__d88zeh0 class.
    ///</summary>
    internal class FastObjectFactory_app_web__d88zeh0 {
        
        private FastObjectFactory_app_web__d88zeh0() {
        }
        
        /// <summary>
        /// Create_ASP_archives_savearcdoc_aspx method.
        ///</summary>
        private static object Create_ASP_archives_savearcdoc_aspx() {
            // Each method takes no arguments and calls the page's parameterless constructor, so
            // every call returns a new handler object.
            return new ASP.archives_savearcdoc_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_showform_aspx method.
        ///</summary>
        private static object Create_ASP_archives_showform_aspx() {
            return new ASP.archives_showform_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_gentracelist_aspx method.
        ///</summary>
        private static object Create_ASP_archives_gentracelist_aspx() {
            return new ASP.archives_gentracelist_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_dsoprint_aspx method.
        ///</summary>
        private static object Create_ASP_archives_dsoprint_aspx() {
            return new ASP.archives_dsoprint_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_showdeparcdocandattach_aspx
        /// method.
        ///</summary>
        private static object Create_ASP_archives_showdeparcdocandattach_aspx() {
            return new ASP.archives_showdeparcdocandattach_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_main_aspx method.
        ///</summary>
        private static object Create_ASP_archives_main_aspx() {
            return new ASP.archives_main_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_dltrace_aspx method.
        ///</summary>
        private static object Create_ASP_archives_dltrace_aspx() {
            // Constructing this page fills its static resource and dependency fields on the first
            // call only; later calls reuse them.
            return new ASP.archives_dltrace_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_index_aspx method.
        ///</summary>
        private static object Create_ASP_archives_index_aspx() {
            return new ASP.archives_index_aspx();
        }
        
        /// <summary>
        /// Create_ASP_archives_menu_aspx method.
        ///</summary>
        private static object Create_ASP_archives_menu_aspx() {
            // The same applies to the menu page. The returned object is both the page and the
            // IHttpHandler that serves Archives/Menu.aspx.
            return new ASP.archives_menu_aspx();
        }
    }
}
