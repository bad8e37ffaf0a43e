/*
 * Plays the fever cut-in: the background fades in while the text and character glide from their
 * hide points to their show points. Invoke then chains Start, Hide and Die, so the object holds on
 * screen, slides left and destroys itself.
 */
using UnityEngine;

public class CutInFever : MonoBehaviour
{
    public PackedSprite PS_BG;

    public GameObject GO_TextFever;
    public Transform Tf_TextHidePos;
    public Transform Tf_TextShowPos;

    public GameObject GO_Character;
    public Transform Tf_CharacterHidePos;
    public Transform Tf_CharacterShowPos;

    public float FadeTime;
    public float MovingTime;

    void Start()
    {
        PS_BG.Color = new Color(255, 255, 255, 0);
        RenderingEffect.instance.FadeIn(PS_BG, FadeTime);

        GO_TextFever.transform.position = Tf_TextHidePos.position;
        GO_Character.transform.position = Tf_CharacterHidePos.position;

        Vector3[] TmpPaths = new Vector3[2];
        TmpPaths[0] = GO_TextFever.transform.position;
        TmpPaths[1] = Tf_TextShowPos.position;
        iTween.MoveTo(GO_TextFever, iTween.Hash("path", TmpPaths, "time", MovingTime, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false));

        TmpPaths = new Vector3[2];
        TmpPaths[0] = GO_Character.transform.position;
        TmpPaths[1] = Tf_CharacterShowPos.position;
        iTween.MoveTo(GO_Character, iTween.Hash("path", TmpPaths, "time", MovingTime, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false));

        // Hide waits one second past the slide-in, so the cut-in rests on screen that long.
        Invoke("Hide", MovingTime + 1.0f);
    }

    void Hide()
    {
        Vector3[] TmpPaths = new Vector3[2];
        TmpPaths[0] = transform.position;
        TmpPaths[1] = transform.position;
        // The target x is minus twice Screen.width, e.g. -2560 on a 1280-pixel screen, while y and
        // z stay put.
        TmpPaths[1].x = Screen.width * -2;
        iTween.MoveTo(gameObject, iTween.Hash("path", TmpPaths, "time", MovingTime * 1.25f, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false));

        // Die is timed to the slide-out's own length, so the object goes as the slide ends.
        Invoke("Die", MovingTime * 1.25f);
    }

    void Die()
    {
        Destroy(gameObject);
    }
}
