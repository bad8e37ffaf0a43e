using UnityEngine;

/*! \brief To be implemented for animatable frames
 * */
public interface ISpriteAnimatable {
	/*! \return true if the ISpritePackable graphic should actually evaluate the next
	 * frame. Otherwise will return false;
	 * */
	bool StepAnim( float time );

	/// <summary>
	/// These links are stored in the sprite itself, so each animatable sits in only one list.
	/// </summary>
	ISpriteAnimatable prev { get; set; }
	ISpriteAnimatable next { get; set; }
}
