using norviNia.Core.Utilities;
using norviNia.Web.Common.Utilities;
using norviNia.Web.Business.BusinessLayer;


/// <summary>
/// Class PersonalAssistant_Left.
/// </summary>
public partial class PersonalAssistant_Left : System.Web.UI.Page
{
}
