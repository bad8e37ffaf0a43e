/*
 * Spins at rotspeed degrees per scaled second while moving in the direction
 * SetMovingDirectionToPlayer gave it at spawn. It bounces off the CameraController.RectScreen
 * edges up to CountOfCushion times, with a sound each time. Once the count is used up, reaching an
 * edge calls CheckOut instead.
 */
using UnityEngine;
/// <summary>
/// 회전하면서 벽에 반사 
/// </summary>
public class EnemyCushion : SpecialEnemyParent
{
    public float rotspeed;
    public int CountOfCushion;

	void Start()
    {
        InitDefaultVariables();
        SetMovingDirectionToPlayer();
	}
	
	void FixedUpdate()
    {
        TfMy.Rotate(0f, 0f, Time.deltaTime * Mng_Timer.TimeScale * rotspeed);
        MoveToDirection();

        if (TfMy.position.x >= CameraController.RectScreen.x + CameraController.RectScreen.width
            || TfMy.position.x <= CameraController.RectScreen.x
            || TfMy.position.y >= CameraController.RectScreen.y + CameraController.RectScreen.height
            || TfMy.position.y <= CameraController.RectScreen.y)
        {
            Cushion();
        }
	}

    private void Cushion()
    {
        if (CountOfCushion > 0)
        {
            CountOfCushion--;
            Vector3 tmpPos = TfMy.position;

            // Each axis is handled on its own, so a corner hit flips both components. The position
            // is pulled 1 unit inside the edge so the next step starts inside the rectangle.
            // Example: with rect x 0 and width 10, a position x of 10.3 becomes 9 and Direction.x
            // changes sign.
            if (TfMy.position.x > CameraController.RectScreen.x + CameraController.RectScreen.width)
            {
                tmpPos.x = CameraController.RectScreen.x + CameraController.RectScreen.width - 1f;
                Direction.x *= -1f;
            }
            else if (TfMy.position.x < CameraController.RectScreen.x)
            {
                tmpPos.x = CameraController.RectScreen.x + 1f;
                Direction.x *= -1f;
            }

            if (TfMy.position.y > CameraController.RectScreen.y + CameraController.RectScreen.height)
            {
                tmpPos.y = CameraController.RectScreen.y + CameraController.RectScreen.height - 1f;
                Direction.y *= -1f;
            }
            else if (TfMy.position.y < CameraController.RectScreen.y)
            {
                tmpPos.y = CameraController.RectScreen.y + 1f;
                Direction.y *= -1f;
            }

            TfMy.position = tmpPos;
            FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Cushion");
        }
        else
        {
            CheckOut();
        }     
    }
}
