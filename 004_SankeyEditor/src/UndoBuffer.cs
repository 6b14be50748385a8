/*
 * Keeps two stacks of UndoState objects and moves states between them. Undo runs the newest undo
 * state and pushes the state it returns onto the redo stack. Redo does the same in the other
 * direction, and each change raises BufferChanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SankeyEditor
{
	public class UndoBuffer
	{
		ArrayList UndoStates = new ArrayList();
		ArrayList RedoStates = new ArrayList();

		public UndoBuffer()
		{
		}

		public event EventHandler BufferChanged;

		public bool Undo()
		{
			if(UndoStates.Count <= 0)
				return false;
			RedoStates.Add(((UndoState)UndoStates[UndoStates.Count-1]).Undo());
			UndoStates.RemoveAt(UndoStates.Count-1);
			BufferChanged(this, new EventArgs());
			return true;
		}
		public bool Redo()
		{
			if(RedoStates.Count <= 0)
				return false;
			UndoStates.Add(((UndoState)RedoStates[RedoStates.Count-1]).Undo());
			RedoStates.RemoveAt(RedoStates.Count-1);
			BufferChanged(this, new EventArgs());
			return true;
		}

		public void AddUndo(UndoState undoState)
		{
			// A new edit discards every state that could have been redone.
			UndoStates.Add(undoState);
			RedoStates.Clear();
			BufferChanged(this, new EventArgs());
		}
		private void Clear()
		{
			UndoStates.Clear();
			RedoStates.Clear();
			BufferChanged(this, new EventArgs());
		}
		public int GetUndoBufferSize()
		{
			return UndoStates.Count;
		}

		public int GetRedoBufferSize()
		{
			return RedoStates.Count;
		}

		/// <summary>
		/// Index 0 is the oldest state and the newest is at Count - 1.
		/// </summary>
		public string GetUndoStateName(int index)
		{
			return ((UndoState)UndoStates[index]).Name;
		}
		public string GetRedoStateName(int index)
		{
			return ((UndoState)RedoStates[index]).Name;
		}
	}
}
