// Stand-in for EZ GUI's input and control interfaces (IUIObject, IKeyFocusable, IEZDragDrop, POINTER_INFO, EZDragDropParams).
using UnityEngine;

public interface IUIObject {
	GameObject gameObject { get; }
}

public interface IKeyFocusable {
	string Content { get; }
}

public interface IEZDragDrop {
}

public struct EZDragDropParams {
	public EZDragDropEvent evt;
}

public struct POINTER_INFO {
	public enum INPUT_EVENT {
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
}
