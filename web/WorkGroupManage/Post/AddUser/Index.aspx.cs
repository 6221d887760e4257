/*
 * Reads PostOID from the request on the first load only; on postbacks or without it the field
 * stays -1.
 */
using System;

public partial class WorkGroupManage_Post_AddUser_Index : BasePage
{
    protected long PostOID = -1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        if (!IsPostBack && Request["PostOID"] != null)
        {
            PostOID = long.Parse(Request["PostOID"].ToString());
        }
    }
}
