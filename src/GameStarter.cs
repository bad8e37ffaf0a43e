using UnityEngine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class GameStarter : MonoBehaviour
{
    void Start()
    {
    }
}
