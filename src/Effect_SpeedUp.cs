/*
 * Shows a speed-up sprite above or below center, depending on which half the player is in. It
 * fades in while sliding horizontally to screen center, then after a pause plays a sound. It then
 * fades out while sliding slightly left and destroys itself. Start launches the fade-in coroutine
 * and the first slide together. The end of the fade-in schedules the sound at 0.3 s and Disappear
 * at 1 s, which starts the fade-out and the second slide.
 */
using UnityEngine;
using System.Collections;

public class Effect_SpeedUp : MonoBehaviour
{
    public PackedSprite PS;

    void SetPos (Vector3 Anchor)
    {
        Vector3 tmpPos;
        // Anchors are screen fractions mapped to units centered on the origin; on a 1000 by 800
        // screen, anchor (0.6, 0.8) gives x 100, y 240.
        tmpPos.x = (Anchor.x - 0.5f) * Screen.width;
        tmpPos.y = (Anchor.y - 0.5f) * Screen.height;
        tmpPos.z = Anchor.z;
        transform.position = tmpPos;
    }

    void Start ()
    {
        Color TmpColor = PS.Color;
        TmpColor.a = 0f;
        PS.Color = TmpColor;

        // A player at or below the vertical center puts the sprite in the upper part, otherwise in
        // the lower part.
        if( Player.TfMy.position.y <= 0f ){
            SetPos (new Vector3 (0.6f, 0.8f, 100f)) ;
        }else{
            SetPos (new Vector3 (0.6f, 0.2f, 100f)) ;
        }

        transform.localScale *= AManager.instance.ScreenRate ;

        StartCoroutine (FadeInCoroutine (PS, 0.5f));
        MoveTo( 0.5f );
    }

    void MoveTo (float XAnchor)
    {
        Vector3[] path = new Vector3[2] ;
        path[0] = transform.position;
        path[1] = transform.position;
        // Only x changes, so the two-point path is a straight horizontal move over half a second.
        path[1].x = (XAnchor - 0.5f) * Screen.width ;
        iTween.MoveTo (this.gameObject, iTween.Hash ("path", path ,
                                                            "time", 0.5f,
                                                     "easetype", iTween.EaseType.easeInOutCubic,
                                                      "orienttopath",false));
    }

    IEnumerator FadeInCoroutine (PackedSprite TmpPS, float FadeInOutTime)
    {
        float alphaInitial = TmpPS.Color.a;
        float time = 0f;
        Color TmpColor ;
        while (time <= FadeInOutTime) {
            time += Time.deltaTime;
            float timePercent = time / FadeInOutTime;
            TmpColor = TmpPS.Color;
            TmpColor.a = alphaInitial + (1f - alphaInitial) * timePercent;
            TmpPS.Color = TmpColor;
            yield return new WaitForSeconds (0.01f);
        }

        TmpColor = TmpPS.Color;
        TmpColor.a = 1f;
        TmpPS.Color = TmpColor;

        Invoke ("CreateAudioEffect", 0.3f);
        Invoke ("Disappear", 1f);
    }

    void CreateAudioEffect ()
    {
        FrequentFunction.PlayOneShotAudio( "Audios/4_Play/SpeedUp" ) ;
    }

    void Disappear ()
    {
        StartCoroutine (FadeOutCoroutine (PS, 0.5f));
        MoveTo ( 0.4f);
    }

    IEnumerator FadeOutCoroutine (PackedSprite TmpPS, float FadeInOutTime)
    {
        float alphaInitial = TmpPS.Color.a;
        float time = 0f;
        Color TmpColor ;
        while (time <= FadeInOutTime) {
            time += Time.deltaTime;
            float timePercent = time / FadeInOutTime;
            TmpColor = TmpPS.Color;
            TmpColor.a = alphaInitial - alphaInitial * timePercent ;
            TmpPS.Color = TmpColor;
            yield return new WaitForSeconds (0.01f);
        }

        TmpColor = TmpPS.Color;
        TmpColor.a = 0f;
        TmpPS.Color = TmpColor;
        Destroy (this.gameObject);
    }
}
