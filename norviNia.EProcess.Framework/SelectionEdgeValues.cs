namespace norviNia.EProcess.Framework
{
	/// <summary>
	/// Index of a sizing handle in selectionRects, as stored in sizingEdge: the eight handles
	/// around the bound in CsEntity's order, Center for a ninth handle (a hint label's tip),
	/// NoSelect (-1) for none.
	/// </summary>
	public enum SelectionEdgeValues
	{
		NoSelect = -1,
		NorthWest = 0,
		North = 1,
		NorthEast = 2,
		West = 3,
		East = 4,
		SouthWest = 5,
		South = 6,
		SouthEast = 7,
		Center = 8
	}
}
