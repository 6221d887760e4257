/*
 * Lets a logged-in user create a new row in FRM_CONTACTS or edit one of their own rows, all on one
 * page. The query-string value "o" chooses the mode: a positive number means edit, and anything
 * else means add. Page_Load checks the login, sets the title and button text for edit mode, and
 * fills the text boxes from the stored row only on the first request. btnSave_Click trims and
 * checks the input, then updates the row or inserts a new one. On Oracle the new key comes from a
 * sequence; on other databases the OID column is left out. After an edit it closes the window;
 * after an add it clears the form for the next entry.
 */
using System;
using System.Web;
using norviNia.Utility;
using System.Data;
using norviNia.Core;

using norviNia.Core.Database;

    public partial class contacts_add : BasePageV3
    {
        /// <summary>
        /// Default title for add mode; Page_Load replaces it when oid is positive, and it is
        /// protected so the markup can read it.
        /// </summary>
        protected string pageTitle = "新建联系人";
        /// <summary>
        /// One helper per page instance, shared by the load and save paths.
        /// </summary>
        private DatabaseHelper _dbHelper = new DatabaseHelper();
        /// <summary>
        /// Parsed again from the query string on every access, with no caching.
        /// </summary>
        protected long oid
        {
            get
            {
                long retVal = 0;
                // TryParse leaves retVal at 0 when "o" is missing or not a number, so "o=abc"
                // gives 0 (add mode) and "o=42" gives 42 (edit mode).
                long.TryParse(Request.QueryString["o"], out retVal);
                return retVal;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Turns off caching so a revisit fetches fresh data instead of a stored copy of the
            // form.
            Response.Cache.SetExpires(DateTime.Now);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // A user OID of zero or less counts as not logged in; the return stops the rest of the
            // load.
            if (NewAssistant.CurrentUserOID <= 0)
            {
                BaseHelper.WebClearResponseAndShowError("请登录。");
                return;
            }

            // Runs on postbacks too, so the page keeps its edit-mode title and button after a
            // save.
            if (oid > 0)
            {
                pageTitle = "修改联系人";
                btnSave.Text = "保 存";
            }

            // Loads the row only on the first request; on a postback this would overwrite what the
            // user typed.
            if (!IsPostBack && oid > 0)
            {
                // A ThreadAbortException, which ASP.NET raises when a response is ended early, is
                // caught apart so it is not shown as an error.
                try
                {
                    // Filters by both the current user and oid, so another user's contact yields
                    // no row; both values are numbers, so the formatted SQL holds only digits.
                    DataRow dr = _dbHelper.ExecuteDataRow(string.Format("select * from FRM_CONTACTS where useroid={0} and oid={1}",NewAssistant.CurrentUserOID,oid));
                    // No row means the OID is wrong or belongs to someone else, and the catch
                    // below shows this message.
                    if (dr == null) throw new Exception("该记录已找不到了。");
                    this.txtLXRXM.Text = dr["LXRXM"].ToString();
                    this.txtLXRBM.Text = dr["LXRBM"].ToString();
                    this.txtLXRZHC.Text = dr["LXRZHC"].ToString();
                    this.txtLXRDH.Text = dr["LXRDH"].ToString();
                    this.txtLXRDHFJ.Text = dr["LXRDHFJ"].ToString();
                    this.txtLXRSHJ.Text = dr["LXRSHJ"].ToString();
                    this.txtLXRSHJDH.Text = dr["LXRSHJDH"].ToString();
                    this.txtLXRYX.Text = dr["LXRYX"].ToString();
                    this.txtLXRBZ.Text = dr["LXRBZ"].ToString();
                    
                }
                catch (System.Threading.ThreadAbortException)
                {
                    //no-op
                }
                catch (Exception ex)
                {
                    BaseHelper.WebClearResponseAndShowError(ex);
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed text is written back into the boxes, so the check and the save below
                // both use it, and the user sees the trimmed values.
                this.txtLXRXM.Text = this.txtLXRXM.Text.Trim();
                this.txtLXRBM.Text = this.txtLXRBM.Text.Trim();
                this.txtLXRZHC.Text = this.txtLXRZHC.Text.Trim();
                this.txtLXRDH.Text = this.txtLXRDH.Text.Trim();
                this.txtLXRDHFJ.Text = this.txtLXRDHFJ.Text.Trim();
                this.txtLXRSHJ.Text = this.txtLXRSHJ.Text.Trim();
                this.txtLXRSHJDH.Text = this.txtLXRSHJDH.Text.Trim();
                this.txtLXRYX.Text = this.txtLXRYX.Text.Trim();
                this.txtLXRBZ.Text = this.txtLXRBZ.Text.Trim();
                
                // Only the name is required; a name made only of spaces is already empty after the
                // trim.
                if (this.txtLXRXM.Text == "")
                {
                    throw new Exception("请输入联系人姓名。");
                }
                if (oid > 0)
                {
                    // The third array names OID and USEROID, the same pair Page_Load used to find
                    // the row.
                    _dbHelper.UpdateOrInsertDataRow(
                                   "FRM_CONTACTS",
                                   new string[] { 
                                       "OID",
                                       "USEROID", 
                                       "LXRXM", 
                                       "LXRBM", 
                                       "LXRZHC", 
                                       "LXRDH",
                                       "LXRDHFJ",
                                       "LXRSHJ",
                                       "LXRSHJDH",
                                       "LXRYX",
                                       "LXRBZ"
                                   },
                                   new object[] { 
                                       oid,
                                       NewAssistant.CurrentUserOID,
                                       txtLXRXM.Text, 
                                       txtLXRBM.Text, 
                                       txtLXRZHC.Text, 
                                       txtLXRDH.Text,
                                       txtLXRDHFJ.Text,
                                       txtLXRSHJ.Text,
                                       txtLXRSHJDH.Text,
                                       txtLXRYX.Text,
                                       txtLXRBZ.Text
                                   },
                                   new string[] { 
                                       "OID",
                                       "USEROID"
                                   });
                }
                else if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                   // On Oracle the key is taken from seq_frm_memo before the insert and passed in
                   // as OID.
                   long seqOID = _dbHelper.ExecuteScalarInt64("select seq_frm_memo.nextval from dual");
                   _dbHelper.InsertDataRow(
                                  "FRM_CONTACTS",
                                  new string[] { 
                                       "OID",
                                       "USEROID", 
                                       "LXRXM", 
                                       "LXRBM", 
                                       "LXRZHC", 
                                       "LXRDH",
                                       "LXRDHFJ",
                                       "LXRSHJ",
                                       "LXRSHJDH",
                                       "LXRYX",
                                       "LXRBZ"
                                   },
                                  new object[] { 
                                       seqOID,
                                       NewAssistant.CurrentUserOID,
                                       txtLXRXM.Text, 
                                       txtLXRBM.Text, 
                                       txtLXRZHC.Text, 
                                       txtLXRDH.Text,
                                       txtLXRDHFJ.Text,
                                       txtLXRSHJ.Text,
                                       txtLXRSHJDH.Text,
                                       txtLXRYX.Text,
                                       txtLXRBZ.Text
                                   });
                }
                else
                {
                    // Other databases insert without an OID column, so the key is not set by this
                    // code.
                    _dbHelper.InsertDataRow(
                                  "FRM_CONTACTS",
                                  new string[] { 
                                       "USEROID", 
                                       "LXRXM", 
                                       "LXRBM", 
                                       "LXRZHC", 
                                       "LXRDH",
                                       "LXRDHFJ",
                                       "LXRSHJ",
                                       "LXRSHJDH",
                                       "LXRYX",
                                       "LXRBZ"
                                   },
                                  new object[] { 
                                       NewAssistant.CurrentUserOID,
                                       txtLXRXM.Text, 
                                       txtLXRBM.Text, 
                                       txtLXRZHC.Text, 
                                       txtLXRDH.Text,
                                       txtLXRDHFJ.Text,
                                       txtLXRSHJ.Text,
                                       txtLXRSHJDH.Text,
                                       txtLXRYX.Text,
                                       txtLXRBZ.Text
                                   });
                }
                // Both modes set the tip label; the message depends on whether oid is positive.
                lbTip.Text = oid>0?"保存成功。":"添加成功。";
                // After an edit the window is closed and the oid is passed along to the close
                // helper.
                if (oid > 0)
                    BaseHelper.WebCloseWindow("保存成功。",oid.ToString());
                else
                {
                    // After an add, these boxes are cleared so the next contact can be entered on
                    // the same page.
                    txtLXRXM.Text = "";
                    txtLXRZHC.Text = "";
                    txtLXRDH.Text = "";
                    txtLXRDHFJ.Text = "";
                    txtLXRSHJ.Text = "";
                    txtLXRSHJDH.Text = "";
                    txtLXRYX.Text = "";
                    txtLXRBZ.Text = "";
                    // Sets window.returnValue to 1 in the browser through a registered client
                    // script.
                    BaseHelper.WebRegClientJS("window.returnValue=1;");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //no-op
            }
            catch (Exception ex)
            {
                // The missing-name exception from the check above lands here, so an empty name
                // shows as an alert before any database call.
                BaseHelper.WebAlert(ex);
            }
        }
    }
