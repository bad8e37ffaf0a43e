// Stand-in for EZ GUI's scroll list (UIScrollList, UIListItemContainer, IUIListObject): it keeps its items under itself, nothing is drawn or scrolled.
using System.Collections.Generic;
using UnityEngine;

public interface IUIListObject : IUIObject {
}

public class UIListItemContainer : MonoBehaviour, IUIListObject {
	// Puts the object under this container, as a part of the list item.
	public void MakeChild(GameObject go) {
		go.transform.parent = transform;
	}
}

public class UIScrollList : MonoBehaviour, IUIObject {
	protected List<IUIListObject> items = new List<IUIListObject>();

	public int Count {
		get { return items.Count; }
	}

	public IUIListObject GetItem(int index) {
		return items[index];
	}

	public void AddItem(IUIListObject item) {
		item.gameObject.transform.parent = transform;
		items.Add(item);
	}

	public void ClearList(bool destroy) {
		for(int i=0; i<items.Count; ++i) {
			if(destroy)
				Destroy(items[i].gameObject);
			else
				items[i].gameObject.transform.parent = null;
		}
		items.Clear();
	}

	// Only fits the camera to the items in the plug-in; nothing is drawn here.
	public void UpdateCamera() {
	}
}
