using UnityEngine;

public interface IUIContainer : IEZDragDrop, IUIObject {
	// hmmz, internal method, this is messy.
	void AddChild( GameObject go );
	/// <summary>
	/// Children and subjects are kept apart, so remove with the call that matches the add.
	/// </summary>
	void RemoveChild( GameObject go );
	
	// for siblings
	void AddSubject( GameObject go );
	void RemoveSubject( GameObject go );
}
