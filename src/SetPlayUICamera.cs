/*
 * Both Unity callbacks are empty, so this component does nothing when it runs.
 */
using UnityEngine;

public class SetPlayUICamera : MonoBehaviour
{
	void Start()
	{
    }
	
	void Update() 
    {
	}
}
