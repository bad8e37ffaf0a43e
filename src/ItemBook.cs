/*
 * Runs the book item's power-up. Start fades in a black backdrop, parents this object to the
 * player, adds 105% speed and a 1.75 scale, grants invincibility and raises Mng_Timer's time
 * scale. Update spins the object and drives auto movement every frame, fades the backdrop in the
 * final second and calls Die after FinishTime. Die removes the time scale, speed, scale and
 * invincibility and destroys both objects.
 */
using UnityEngine;

public class ItemBook : MonoBehaviour
{
    public PackedSprite PS_BlackBG;
    public int MinTime;
    public int MaxTime;
    public float RotSpeed;
    public float TimeScale;

    Player player;
    float IncrementOfMovingSpeed;
    Vector3 OriginSize;
    float FinishTime;

    AudioSource EffectAudioSource;

    void InitAudio()
    {
        if (Setting.OnEffectAudio == false)
            return;

        EffectAudioSource = gameObject.AddComponent<AudioSource>();
        EffectAudioSource.clip = (AudioClip)Resources.Load("Audios/Play/Weapons/Fire", typeof(AudioClip));
        EffectAudioSource.panLevel = 0.0f;
        EffectAudioSource.loop = true;
        EffectAudioSource.volume = 0.5f;
        EffectAudioSource.playOnAwake = false;

        EffectAudioSource.Play();
    }

	void Start ()
    {
        // Detached and placed at z 190, so the backdrop stays fixed behind the scene.
        PS_BlackBG.transform.parent = null;
        PS_BlackBG.transform.position = new Vector3(0, 0, 190.0f);
        PS_BlackBG.Color = new Color(255, 255, 255, 0);
        RenderingEffect.instance.FadeIn(PS_BlackBG, 1.0f);

        transform.parent = Player.TfMy;
        transform.localPosition = new Vector3(0, 0, -15.0f);

        player = FindObjectOfType(typeof(Player)) as Player;
        if (player != null)
        {
            player.FindTargetToMove();
            IncrementOfMovingSpeed = player.MovingSpeed * 1.05f;
            player.AddMovingSpeed(IncrementOfMovingSpeed);
            player.ScaleTo(1.75f, 0.5f);
        }

        if (PlayerHealth.instance != null)
            PlayerHealth.instance.SetInvincible(true);

        // The int overload of Random.Range excludes MaxTime: MinTime 3 and MaxTime 6 give 3, 4 or
        // 5 seconds.
        float TmpTime = Random.Range(MinTime, MaxTime);
        // FinishTime is an absolute Mng_Timer.PlayTime moment, unlike Fever's own counter.
        FinishTime = Mng_Timer.PlayTime + TmpTime;

        Mng_Timer.AddTimeScale(TimeScale);

        if (CameraController.instance != null)
            CameraController.instance.ZoomIn(0.6f, TmpTime / Mng_Timer.TimeScale, 5.0f, true);

        InitAudio();
    }

    void FadeOut()
    {
        RenderingEffect.instance.FadeOut(PS_BlackBG, 1.0f / Mng_Timer.TimeScale);
    }

	void Update ()
    {
        transform.Rotate(0, 0, Time.deltaTime * RotSpeed);
        if (player != null)
            player.AutoMoving();

        if (Mng_Timer.PlayTime > FinishTime - 1.0f)
        {
            // Fades out only from full opacity at 1, where the fade-in ends, to stop repeat fades
            // every frame.
            if (PS_BlackBG.Color.a == 1.0f)
                FadeOut();
        }

        if (Mng_Timer.PlayTime > FinishTime)
            Die();
    }

    void Die()
    {
        // Removes exactly the TimeScale that Start added.
        Mng_Timer.AddTimeScale(-TimeScale);

        if (player != null)
        {
            player.AddMovingSpeed(-IncrementOfMovingSpeed);
            player.ScaleTo(player.GetDefaultSize(), 0.5f);
        }

        if (PlayerHealth.instance != null)
            PlayerHealth.instance.SetInvincible(false);

        if (PS_BlackBG != null)
            Destroy(PS_BlackBG.gameObject);

        Destroy(gameObject);
    }
}
