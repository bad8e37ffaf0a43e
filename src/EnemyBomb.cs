/*
 * Flies straight from its spawn point toward where the player was at spawn. Once it covers that
 * distance it bursts into eight mini projectiles 45 degrees apart, plays a blast sound and dies.
 */
using UnityEngine;
/// <summary>
/// 총 8기가 전송,  이동 중 Bumb
/// </summary>
public class EnemyBomb : SpecialEnemyParent
{
    private Vector3 StartingPos = new Vector3();
    private float Distance = 0f;
    public GameObject Pf_MissileBombMini;

	void Start()
	{
        InitDefaultVariables();
        LookAtPlayer();
        StartingPos = TfMy.position;
        Direction = Player.TfMy.position - StartingPos;
        // Distance must be read before normalizing, because after Normalize Direction keeps only
        // its heading.
        Distance = Direction.magnitude;
        Direction.Normalize();

        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Bomb_Flying");
	}
	
    void FixedUpdate()
    {
        MoveToDirection();

        // Travel is measured from the start point, so a step that overshoots the target still
        // triggers the burst. If the player stood on the spawn point, Distance is 0 and the bomb
        // bursts on its first step.
        if (Vector3.Distance(StartingPos, TfMy.position) >= Distance)
        {
            Bomb();
        }
        else
        {
            CheckOut();
        }
    }

    private void Bomb()
    {
        Vector3 tmpPos = TfMy.position;
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 0f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 45f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 90f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 135f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 180f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 225f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 270f));
        EtcSpriteManager.SM.CreateSprite(Pf_MissileBombMini, tmpPos, Quaternion.Euler(0f, 0f, 315f));

        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Bomb_Shot");

        Die();
    }


}
