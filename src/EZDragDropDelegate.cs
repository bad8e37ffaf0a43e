using UnityEngine;

/**
 * Drag and drop events; define a method like this and assign to EZDragDropParams.evtHandlerXXX
 */
public delegate void EZDragDropDelegate( EZDragDropParams parms );
