/*
 * Filter modes for reference columns; Assignments is an alias of SomeValue.
 */
using System.Web;
namespace norviNia.Web.Common {
	public enum refColFilterType
	{
		None,
		OtherCol,
		SomeValue,
		Assignments = SomeValue
	}
}
