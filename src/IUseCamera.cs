using UnityEngine;

/*! \brief An interface for GUIMesh to derive from, Typed to bypass LayerManager, 
 * if possible.
 * */
public interface IUseCamera {
	void SetCamera();
	void SetCamera( Camera c );

	/// <summary>
	/// This is settable as well as set through SetCamera, which gives two ways to change the
	/// camera.
	/// </summary>
	Camera RenderCamera { get;set; }
}
