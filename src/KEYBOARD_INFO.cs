using UnityEngine;

/*! \brief Struct used to define keyboard instance properties
 *
 * */
public struct KEYBOARD_INFO {     
	public TouchScreenKeyboardType type;
	public bool autoCorrect;
	public bool multiline;
	public bool secure;
	public bool alert;
	public bool hideInput;
	/// <summary>
	/// As a struct, a default value leaves insert at 0 and every flag false.
	/// </summary>
	public int insert;
}
