/*
 * Stages a drag and drop can report, including entering, leaving, cancelling and dropping.
 */
using UnityEngine;

public enum EZDragDropEvent
{
	Begin,
	Update,
	DragEnter,
	DragExit,
	Cancelled,
	CancelDone,
	Dropped
}
