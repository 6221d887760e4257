using System.Web;

public partial class NewAssistant
{
    /// <summary>clears the response and ends it without a message</summary>
    public static void ClearResponseAndShowError(HttpResponse response)
    {
        ClearResponseAndShowError(response, null);
    }
}
