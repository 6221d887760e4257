using System;
using System.Collections.Generic;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// Undo history: copies of the states memorized so far and the position of the current one.
	/// Memorizing after an undo drops the states that could have been redone.
	/// </summary>
	public static class History<State> where State : ICloneable
	{
		private static List<State> _states = new List<State>();
		private static int _current = -1;

		public static void Memorize(State state)
		{
			_states.RemoveRange(_current + 1, _states.Count - _current - 1);
			_states.Add((State)state.Clone());
			_current = _states.Count - 1;
		}

		/// <summary>A copy of the state before the current one; default at the start.</summary>
		public static State Undo()
		{
			if (IsAtStart())
				return default(State);
			_current--;
			return (State)_states[_current].Clone();
		}

		/// <summary>A copy of the state after the current one; default at the end.</summary>
		public static State Redo()
		{
			if (IsAtEnd())
				return default(State);
			_current++;
			return (State)_states[_current].Clone();
		}

		public static bool IsAtStart()
		{
			return _current <= 0;
		}

		public static bool IsAtEnd()
		{
			return _current >= _states.Count - 1;
		}

		/// <summary>Forgets every state, e.g. when another drawing is opened.</summary>
		public static void Delete()
		{
			_states.Clear();
			_current = -1;
		}
	}
}
