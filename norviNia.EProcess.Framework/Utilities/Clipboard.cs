using System;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// A generic clipboard
	/// </summary>
	public static class Clipboard<State> where State : ICloneable
	{
		/// <summary>
		/// Holds a clone, so later changes to the value that was set do not reach the clip.
		/// </summary>
		private static ICloneable _clip;

		/// <summary>
		/// Clip
		/// </summary>
		public static State Clip
		{
			get
			{
				// Each read returns a fresh clone. Reading before anything has been set throws,
				// because the clip is still null.
				return (State)_clip.Clone();
			} 
			set
			{
				_clip = (ICloneable)value.Clone();
			}
		}
	}
}
