// Scripts wishing to provide their own API selection behaviour should slot
// into the GUIScriptSelector's painter delegate.  This delegate is invoked
// before the GUIRendererManager tries to provide its own API rendering.
using UnityEngine;

public interface IGUIScriptSelector {
	// Can just assign a func directly to the hooking painter
	MonoBehaviour DrawScriptSelection( MonoBehaviour script, ref string method );
}
