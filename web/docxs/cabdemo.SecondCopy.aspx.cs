using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;

public partial class docxs_cabdemo : BasePageV3
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // choose NTKO control or OFramer.
        if (SysBizInfo.SysBizString.Instance.OFramerOCXVersion == null)
        {
            ecooffrm.Attributes["src"] = string.Format("../ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=dlocx",
                StringUtil.ReplaceDocURLString("/download/demo.doc"),
                2,     // file type 2:Word
                "00000", // NTSignature
                "",      // Change to your Private option code
                "",      // UserName
                "doc"); // FileExt
            return;
        }
        ecooffrm.Attributes["src"] = string.Format("../OFramer/ShowOFramer.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=dlocx",
            StringUtil.ReplaceDocURLString("/download/demo.doc"), 
            2,     // file type 2:Word
            "00000", // NTSignature
            "",      // Change to your Private option code
            "",      // UserName
            "doc"); // FileExt
    }
}
