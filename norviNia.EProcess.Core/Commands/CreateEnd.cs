namespace norviNia.EProcess.Core.Commands
{
	/// <summary>
	/// Steps of CsCreateEnd (its commandStep after each left click): the first click fixes one
	/// corner of the end shape, the second the opposite corner.
	/// </summary>
	public enum CreateEnd
	{
		BeginDrawRectangle = 1,
		EndDrawRectangle = 2
	}
}
