/*
 * Points the ecooffrm frame at a viewer page that opens the demo document. It uses the NTKO page
 * when SysBizString.Instance.OFramerOCXVersion is null and the OFramer page otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;

public class docxs_cabdemo : BasePageV3, System.Web.SessionState.IRequiresSessionState {
    protected HtmlGenericControl ecooffrm;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        if (SysBizString.Instance.OFramerOCXVersion == null) {
            // Both branches send the same query: geturl is "/download/demo.doc" passed through
            // StringUtil.ReplaceDocURLString, type 2, attr "00000", empty prvfun and user, ext
            // "doc", and sc "dlocx".
            ecooffrm.Attributes["src"] = string.Format("../ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=dlocx",
                StringUtil.ReplaceDocURLString("/download/demo.doc"), 2, "00000", "", "", "doc");
        } else {
            ecooffrm.Attributes["src"] = string.Format("../OFramer/ShowOFramer.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=dlocx",
                            StringUtil.ReplaceDocURLString("/download/demo.doc"), 2, "00000", "", "", "doc");
        }
    }
}
