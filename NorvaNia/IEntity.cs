using System.Drawing;

namespace NorvaNia
{
	/// <summary>
	/// A drawing element of a Document: what the document and its collections call on each element.
	/// </summary>
	public interface IEntity
	{
		void Draw(Graphics g);
		float X { get; set; }
		float Y { get; set; }
		float Right { get; }
		float Bottom { get; }
	}

	/// <summary>
	/// How an element's background is filled.
	/// </summary>
	public enum EntityFillMode : short { None, Solid, Hatch }
}
