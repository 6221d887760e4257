/*
 * Receives a file posted by a client and stores it as the content of an existing attached-file
 * record for a given assignment, answering with plain text. Page_Load reads AssignOID and FileOID
 * from the request and loads the attached file through HandlerBll. It copies the first posted file
 * into a byte array and wraps it in a FileWrite named from the record's title plus extension. The
 * FileWrite's SaveFile method is then handed to SaveAttach as a delegate. Each outcome writes its
 * text and calls Response.End, which raises ThreadAbortException; that exception is caught and
 * ignored so the written text is what the client gets.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using norviNia.Core.Engine;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Business.FileOperation;

public class CurWork_SaveDoc : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A missing key makes ToString throw on null, and a non-numeric value makes Convert
            // throw; both land in the general catch, which writes the exception message.
            long assignOID = Convert.ToInt64(Request["AssignOID"].ToString());
            long fileOID = Convert.ToInt64(Request["FileOID"].ToString());
            HandlerBll bll = new HandlerBll();
            AttachedFile file = bll.GetActAttachedFile(fileOID);
            if (file == null)
            {
                Response.Clear();
                Response.Write(bll.Error);
                Response.End();
                return;
            }

            byte[] fileContent = null;
            HttpPostedFile fileBuf = null;
            // A posted file of zero length is rejected the same way as no file at all; only
            // Request.Files[0] is ever read.
            if (Request.Files.Count > 0 && Request.Files[0].InputStream.Length > 0)
            {
                fileContent = new byte[Request.Files[0].InputStream.Length];
                fileBuf = Request.Files[0];
                fileBuf.InputStream.Read(fileContent, 0, (int)Request.Files[0].InputStream.Length);
            }
            else
            {
                Response.Clear();
                Response.Write("No client post file found.");
                Response.End();
                return;
            }
            FileWrite fw = new FileWrite(fileContent, file.Title + file.FileExt);
            bool b = bll.SaveAttach(assignOID, file, new SaveFileDelegate(fw.SaveFile));
            Response.Clear();
            if (b)
            {
                Response.Write("succeeded.");
            }
            else
            {
                Response.Write(bll.Error);
            }
            Response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // do nothing
        }
        catch (Exception oe)
        {
            // Writing the error can itself throw, and Response.End throws again, so this inner try
            // keeps the handler from raising further.
            try
            {
                Response.Clear();
                Response.Write(oe.Message);
                Response.End();
            }
            catch
            { }
        }
    }
}
