/*
 * Swims a background creature across the scene. Start fixes its depth at -50, picks a speed
 * between MinSpeed and MaxSpeed and a scale from 1 to 1.5, and aims it at a random background-edge
 * point. FixedUpdate moves it only while the play timer runs.
 */
using UnityEngine;

public class BGObjects_WhaleShark : MonoBehaviour
{
    public float MinSpeed;
    public float MaxSpeed;

    private Transform TfMy;
    private Vector3 Direction;
    private float TmpSpeed;

    // Use this for initialization
    void Start()
    {
        TfMy = transform;
        TfMy.position = new Vector3(TfMy.position.x, TfMy.position.y, -50.0f);

        TmpSpeed = Random.Range(MinSpeed, MaxSpeed);

        transform.localScale = Vector3.one * Random.Range(1.0f, 1.5f);

        Vector3 EndPos = Mng_BG.GetRandomPosAtBackGroundEdge(1.05f);
        Direction = EndPos - TfMy.position;
        Direction.Normalize();
        // Zeroing z keeps the creature at depth -50 while it moves.
        Direction.z = 0;

        FrequentFunction.LookAtTarget(TfMy, EndPos);
    }

    void FixedUpdate()
    {
        if (Mng_Timer.OnTimer == false)
            return;

        TfMy.Translate(Direction * TmpSpeed * Time.deltaTime, Space.World);

        CheckOut();
    }

    void CheckOut()
    {
        // The creature is destroyed once it is outside the background with a 1.5 margin.
        if (Mng_BG.IsInBackGround(TfMy.position, 1.5f) == false)
            Destroy(gameObject);
    }
}
