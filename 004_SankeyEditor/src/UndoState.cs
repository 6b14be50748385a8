/*
 * A named group of undo actions applied as one step, which returns a state made of their inverses.
 */
using System;
using System.Collections;

namespace SankeyEditor
{
	public class UndoState
	{
		string name;
		public string Name { get{ return name; } }

		ArrayList actions = new ArrayList();

		public UndoState(string undoName)
		{
			name = undoName;
		}
		public UndoState Undo()
		{
			UndoState res = new UndoState(name);

			// Reverses the stored list in place so the latest action runs first. The returned
			// state holds the inverses in that order, so running it replays them in the original
			// order.
			actions.Reverse();

			foreach(UndoAction action in actions)
			{
				res.AddAction(action.Do());
			}
			return res;
		}
		public UndoState Redo()
		{
			UndoState res = new UndoState(name);

			actions.Reverse();

			foreach(UndoAction action in actions)
			{
				res.AddAction(action.Do());
			}
			return res;
		}
		public void AddAction(UndoAction undoAction)
		{
			actions.Add(undoAction);
		}
	}
	public abstract class UndoAction
	{
		public abstract UndoAction Do();
	}
}
