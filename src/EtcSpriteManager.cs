/*
 * Publishes this object's SpriteManager through static SM in Awake.
 */
using UnityEngine;

public class EtcSpriteManager : MonoBehaviour
{
    public static SpriteManager SM;

    void Awake()
    {
        SM = gameObject.GetComponent<SpriteManager>();
    }
}
