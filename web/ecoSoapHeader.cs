/*
 * Carries the caller's ID and Code in the SOAP header that ECOBPMService decodes from Base64 and
 * checks before each call.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity;
using norviNia.Web.Common.WS;
using norviNia.Web.Common;
using norviNia.Core.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

/// <summary>
/// 表示易协WebService的SOAP头。
/// </summary>
[Serializable()]
public class ecoSoapHeader : SoapHeader
{
    public ecoSoapHeader()
    {
    }

    private string _id = "";
    private string _code = "";

    public string ID
    {
        get { return _id; }
        // Null is stored as an empty string, so neither getter ever returns null.
        set { _id = value == null ? "" : value; }
    }

    public string Code
    {
        get { return _code; }
        set { _code = value == null ? "" : value; }
    }
}
