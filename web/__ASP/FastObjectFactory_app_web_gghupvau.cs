/*
 * Holds one private static creation method per page type in the selection pages. Each method
 * returns a new instance as object through that type's parameterless constructor. The private
 * constructor keeps the class itself from being instantiated by other types, so these static
 * methods are its only members of use. No method here shares state with another; every call yields
 * a separate page object.
 */
namespace __ASP {
    
    
    /// <summary>
    /// Helper class that creates objects based on provided name.
    /// </summary>
    internal class FastObjectFactory_app_web_gghupvau {
        
        /// <summary>
        /// Blocks instances from other types; the class only carries static methods.
        /// </summary>
        private FastObjectFactory_app_web_gghupvau() {
        }

        private static object Create_ASP_selectoptions_selectdepexcgroup_aspx() {
            return new global::ASP.selectoptions_selectdepexcgroup_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectworkflowdepindex_aspx() {
            return new global::ASP.selectoptions_selectworkflowdepindex_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdeppostuserindex_aspx() {
            return new global::ASP.selectoptions_selectdeppostuserindex_aspx();
        }
        
        private static object Create_ASP_selectoptions_depdownanduppath_aspx() {
            return new global::ASP.selectoptions_depdownanduppath_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectsingledep_aspx() {
            return new global::ASP.selectoptions_selectsingledep_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdepindex_aspx() {
            return new global::ASP.selectoptions_selectdepindex_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdeppostuserleft_aspx() {
            return new global::ASP.selectoptions_selectdeppostuserleft_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdepleft_aspx() {
            return new global::ASP.selectoptions_selectdepleft_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectmutidep_aspx() {
            return new global::ASP.selectoptions_selectmutidep_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdeppostusermain_aspx() {
            return new global::ASP.selectoptions_selectdeppostusermain_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectdeppostusersinglemain_aspx() {
            return new global::ASP.selectoptions_selectdeppostusersinglemain_aspx();
        }
        
        private static object Create_ASP_selectoptions_selectnextleveldep_aspx() {
            return new global::ASP.selectoptions_selectnextleveldep_aspx();
        }
        
        /// <summary>
        /// Creates the department-and-group page class from the ASP namespace. The first
        /// construction in the process also runs its one-time static setup of the string resource
        /// and file dependencies.
        /// </summary>
        private static object Create_ASP_selectoptions_selectdepandgroup_aspx() {
            return new global::ASP.selectoptions_selectdepandgroup_aspx();
        }
    }
}
