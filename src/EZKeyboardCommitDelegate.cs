using UnityEngine;

/*! \brief Keyboard events; define a method of this type and give to the EZInputManager
 */ 
public delegate void  EZKeyboardCommitDelegate( IKeyFocusable control );
