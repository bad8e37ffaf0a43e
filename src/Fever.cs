/*
 * Runs a fever around the player. Start parents it to Player.TfMy, boosts and enlarges the player,
 * sets invincibility and Mng_Score.instance.OnFever, fades in detached background effects, spawns
 * the cut-in and, when effect audio is on, loops a fire sound. FixedUpdate runs only while the
 * play timer is on: it spins the collider, drives auto movement and counts up to FinishTime. Die
 * then either grants one five-second green-fire extension when UpgradedFever is owned, or restores
 * speed, size, invincibility and OnFever and destroys the effects and itself.
 */
using UnityEngine;

public class Fever : MonoBehaviour
{
    public Transform Tf_Collider;
    public GameObject GO_RedFire;
    public GameObject GO_GreenFire;
    public PackedSprite[] PS_FeverBGEffect;
    public float RotSpeed;

    Player player;
    /// <summary>
    /// Kept so Die removes exactly the speed that was added.
    /// </summary>
    float IncrementOfMovingSpeed;
    Vector3 OriginSize;
    float DeltaTime;
    /// <summary>
    /// Seconds counted by DeltaTime from zero, not a Mng_Timer timestamp.
    /// </summary>
    float FinishTime;
    bool Revival;
    bool HideFeverBGEffect;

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

    void SetFeverBGEffect(bool TmpState, float TmpFadeTime)
    {
        // Without RenderingEffect, nothing is detached or faded.
        if (RenderingEffect.instance == null)
            return;

        if (TmpState == true)
        {
            for(int i=0;i<PS_FeverBGEffect.Length;i++)
            {
                // Detached so the effects stay put instead of following the player; the first sits
                // at z 150, the rest at z 1, 2 and so on.
                PS_FeverBGEffect[i].transform.parent = null;
                if (i == 0)
                    PS_FeverBGEffect[i].transform.position = new Vector3(0, 0, 150.0f);
                else
                    PS_FeverBGEffect[i].transform.position = new Vector3(0, 0, (float)i);
                PS_FeverBGEffect[i].Color = new Color(255, 255, 255, 0);
                RenderingEffect.instance.FadeIn(PS_FeverBGEffect[i], TmpFadeTime);
            }
        }
        else
        {
            for (int i = 0; i < PS_FeverBGEffect.Length; i++)
                RenderingEffect.instance.FadeOut(PS_FeverBGEffect[i], TmpFadeTime);
        }
    }

	void Start ()
    {
        GO_RedFire.SetActive(true);
        GO_GreenFire.SetActive(false);

        SetFeverBGEffect(true, 1.0f);

        transform.parent = Player.TfMy;
        transform.localPosition = new Vector3(0, 0, -15.0f);
        transform.localRotation = Quaternion.identity;

        Mng_Score.instance.OnFever = 1;

        player = FindObjectOfType(typeof(Player)) as Player;
        if (player != null)
        {
            player.FindTargetToMove();
            // Adds 105% of the current speed, e.g. 10 becomes 20.5.
            IncrementOfMovingSpeed = player.MovingSpeed * 1.05f;
            player.AddMovingSpeed(IncrementOfMovingSpeed);
            player.ScaleTo(1.75f, 0.5f);
        }

        if (PlayerHealth.instance != null)
        {
            PlayerHealth.instance.SetInvincible(true);
        }

        DeltaTime = 0.0f;
        // Five seconds plus each pet's Ability_F, e.g. two pets at 1.5 give 8.
        float TimeOfFever = 5.0f;
        Controller_Pet[] Controller_Supporters = FindObjectsOfType(typeof(Controller_Pet)) as Controller_Pet[];
        if (Controller_Supporters != null)
        {
            for (int i = 0; i < Controller_Supporters.Length; i++)
            {
                TimeOfFever += Controller_Supporters[i].Ability_F;
            }
        }
        FinishTime = TimeOfFever;

        if (CameraController.instance != null)
            CameraController.instance.ZoomIn(0.6f, TimeOfFever, 5.0f, true);

        // The cut-in prefab and the voice clip are picked by the character type number in the
        // path.
        Instantiate(Resources.Load("Prefabs/Play/CutIn/CutIn_Fever_Character" + PlayerHealth.instance.CharacterType.ToString()), Vector3.zero, Quaternion.identity);
        FrequentFunction.PlayOneShotAudio("Audios/Play/Voice/Fever/" + PlayerHealth.instance.CharacterType.ToString());

        InitAudio();

        if (GameManager.items.UpgradedFever.get() > 0)
            Revival = true;
    }

    void FadeOut()
    {
        HideFeverBGEffect = true;

        SetFeverBGEffect(false, 1.0f);
    }

	void FixedUpdate ()
    {
        if (Mng_Timer.OnTimer == false)
            return;

        Tf_Collider.Rotate(0, 0, Time.deltaTime * RotSpeed, Space.World);
        if (player != null)
            player.AutoMoving();

        DeltaTime += Time.deltaTime;
        // Fades once, a second before the end, and never while an extension is still owed.
        if (HideFeverBGEffect == false && Revival == false && DeltaTime > FinishTime - 1.0f)
            FadeOut();
        if (DeltaTime >= FinishTime)
            Die();
	}

    void Die()
    {
        if (Revival == true)
        {
            // The extension recomputes the boost from the base speed (10 adds 11 for 21) and lasts
            // five seconds without the pet bonus; the background carries on until the extension's
            // own last-second fade.
            GO_RedFire.SetActive(false);
            GO_GreenFire.SetActive(true);
            Revival = false;

            if (player != null)
            {
                player.AddMovingSpeed(-IncrementOfMovingSpeed);
                IncrementOfMovingSpeed = player.MovingSpeed * 1.10f;
                player.AddMovingSpeed(IncrementOfMovingSpeed);
                player.ScaleTo(2.0f, 0.5f);
            }

            DeltaTime = 0.0f;
            FinishTime = 5.0f;
        }
        else
        {
            if (player != null)
            {
                player.AddMovingSpeed(-IncrementOfMovingSpeed);
                player.ScaleTo(player.GetDefaultSize(), 0.5f);
            }

            if (PlayerHealth.instance != null)
                PlayerHealth.instance.SetInvincible(false);

            Mng_Score.instance.OnFever = 0;

            for (int i = 0; i < PS_FeverBGEffect.Length; i++)
            {
                if (PS_FeverBGEffect[i] != null)
                    Destroy(PS_FeverBGEffect[i].gameObject);
            }

            // A final-flight fever hands the ending back to GameManager; the state returns to Play
            // first because PauseOnGame, inside DecisionStopGame, acts only from Play.
            if (GameManager.gameState == GameState.FinalFlight)
            {
                GameManager.gameState = GameState.Play;
                GameManager TmpGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
                if (TmpGameManager != null)
                    TmpGameManager.DecisionStopGame();
            }

            Destroy(gameObject);
        }
    }
}
