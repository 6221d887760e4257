using System;
using System.Collections;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Framework.Entities
{
	/// <summary>
	/// Open polyline drawn by CsCreatePolyLines: the joined segments become the point list of a
	/// free shape (first segment's begin point, then each segment's end point).
	/// </summary>
	[Serializable]
	public class CsPolyLines : CsFree
	{
		public CsPolyLines(ArrayList lines) : base(PointsOf(lines))
		{
		}

		protected CsPolyLines(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private static ArrayList PointsOf(ArrayList lines)
		{
			ArrayList points = new ArrayList();
			foreach (CsLine line in lines)
			{
				if (points.Count == 0)
					points.Add(line.beginPoint);
				points.Add(line.endPoint);
			}
			return points;
		}
	}
}
