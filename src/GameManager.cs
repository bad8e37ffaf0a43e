/*
 * Runs one play session through the shared static gameState. Start spends one use each of the
 * chosen vehicle and character, then runs the starting-item flow or, on a first play, the
 * tutorial; that flow calls Ready when nothing is owned, and StartGame starts Mng_Timer.
 * PauseOnGame and PauseOffGame switch between Play and Pause, stopping and restoring Mng_Timer and
 * the controls. DecisionStopGame picks a vehicle revival, the final-flight fever, an ending-item
 * popup or a cash-revival popup. StopGame finishes with a scaled score, a voice and the result
 * popup.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameState gameState;

    public GameObject Btn_Pause;

    /// <summary>
    /// Copied from GameData.item in Start; Fever reads UpgradedFever from it.
    /// </summary>
    public static Item items;

    /// <summary>
    /// Taken from items.RandomItem: 0 to 2 pick a starting item, and 3 reserves the final flight
    /// for DecisionStopGame.
    /// </summary>
    int RandomItemIndex;
    /// <summary>
    /// Defers the book until StartGame, so it begins with play.
    /// </summary>
    bool ReserveItemBook;
    /// <summary>
    /// One free revival from a type-1 vehicle, spent by DecisionStopGame.
    /// </summary>
    bool RevivalWithVehicle;
    public bool IsUsedFinalFlight;
    public bool IsUsedBatonTouch;

    /// <summary>
    /// Mng_Timer's scale saved at pause; PauseOffGame adds it back onto the zeroed scale, e.g. 1.5
    /// becomes 0 and then 1.5 again.
    /// </summary>
    float TimeScaleBeforePause;

    void Awake()
    {
        gameState = GameState.SelectStartingItems;
        // The pause button stays hidden until StartGame shows it.
        Btn_Pause.SetActive(false);
    }

    void Update()
    {
        // Escape opens the pause box; CreatePopopPause ignores it outside Play.
        if (Input.GetKeyDown(KeyCode.Escape))
            CreatePopopPause();
    }

    void Start ()
    {
        if (Player.TfMy != null)
            Player.TfMy.position = Vector3.zero;

        // Pets are set up first; CreateVehicle and Fever later read their ability fields.
        Controller_Pet[] Controller_Supporters = FindObjectsOfType(typeof(Controller_Pet)) as Controller_Pet[];
        if (Controller_Supporters != null)
        {
            for (int i = 0; i < Controller_Supporters.Length; i++)
            {
                Controller_Supporters[i].Init();
            }
        }
        
        CreateVehicle(GameData.SelectedVehicle);
        CreateCharacter(GameData.SelectedCharacter);

        items = GameData.item;

        Mng_Tutorial TmpMng_Tutorial = FindObjectOfType(typeof(Mng_Tutorial)) as Mng_Tutorial;

        // A nonzero Tutorial key means the tutorial was seen. Otherwise the tutorial manager must
        // exist, and starting items are skipped here.
        if (PlayerPrefs.GetInt("Tutorial", 0) != 0)
        {
            UseStartingItems();

            if (TmpMng_Tutorial != null)
                Destroy(TmpMng_Tutorial.gameObject);

            Resources.UnloadUnusedAssets();
        }
        else
        {
            TmpMng_Tutorial.ShowTutorial();
        }
    }

    public void CreateVehicle(int TmpType)
    {
        // Spends one use of the vehicle and saves before its effects apply.
        GameData.vehicles[GameData.GetIndexOfVehicle(TmpType)].Count.Add(-1);
        GameData.SaveGameData();

        Vehicle TmpData = GameData.vehicles[GameData.GetIndexOfVehicle(TmpType)];
        if (TmpData != null)
        {
            float TmpRateOfMovingSpeed = 0.0f;

            PlayerHealth.instance.CreateVehicle(TmpData);

            // Type 1 grants one revival and type 2 a 10% speed rate; each pet's Ability_M adds to
            // that rate, e.g. type 2 with a 0.05 pet multiplies speed 10 by 1.15 to 11.5.
            if (TmpData.Type.get() == 1)
                RevivalWithVehicle = true;
            else if (TmpData.Type.get() == 2)
                TmpRateOfMovingSpeed = 0.10f;

            Controller_Pet[] Controller_Supporters = FindObjectsOfType(typeof(Controller_Pet)) as Controller_Pet[];
            if (Controller_Supporters != null)
            {
                for (int i = 0; i < Controller_Supporters.Length; i++)
                {
                    TmpRateOfMovingSpeed += Controller_Supporters[i].Ability_M;
                }
            }

            Player TmpPlayer = FindObjectOfType(typeof(Player)) as Player;
            if (TmpPlayer != null)
                TmpPlayer.MovingSpeed *= (1.0f + TmpRateOfMovingSpeed);
        }
    }

    public void CreateCharacter(int TmpType)
    {
        // Spends one use and saves; BatonTouch calls this too, so a baton spends a use of the new
        // character.
        GameData.characters[GameData.GetIndexOfCharacter(TmpType)].Count.Add(-1);
        GameData.SaveGameData();

        PlayerHealth.instance.CreateCharacter(TmpType);
        PlayerNormalAttack TmpNormalAttack = FindObjectOfType(typeof(PlayerNormalAttack)) as PlayerNormalAttack;
        if (TmpNormalAttack != null)
            TmpNormalAttack.SetWeapon(TmpType);
    }

    void UseStartingItems()
    {
        gameState = GameState.SelectStartingItems;

        RandomItemIndex = items.RandomItem;

        // Indexes 0 to 2 apply at once and are cleared to -1 in saved data; index 3 is left in
        // place for DecisionStopGame.
        if (0 <= RandomItemIndex && RandomItemIndex < 3)
        {
            switch (RandomItemIndex)
            {
                case 0:
                    Item_Book();
                    break;
                case 1:
                    Item_MovingSpeed();
                    break;
                case 2:
                    Item_Small();
                    break;
                default:
                    break;
            }
            items.RandomItem = -1;
            GameData.item = items;
        }

        bool TmpHasBook = GameManager.items.Book.get() > 0;
        bool TmpHasMovingSpeed = GameManager.items.MovingSpeed.get() > 0;
        bool TmpHasSmall = GameManager.items.Small.get() > 0;

        // The popup, given RandomItemIndex, appears only when a book, speed or small item is
        // owned, and the 10000-second zoom holds while it is open.
        if (TmpHasBook == true || TmpHasMovingSpeed == true || TmpHasSmall == true)
        {
            Popup_SelectStartingItem Popup_SelectStartingItem = (Popup_SelectStartingItem)Instantiate(Resources.Load("Prefabs/Play/UI/Popup_SelectStartingItem", typeof(Popup_SelectStartingItem)), Vector3.zero, Quaternion.identity);
            if (Popup_SelectStartingItem != null)
                Popup_SelectStartingItem.Init(this, RandomItemIndex);
            if (CameraController.instance != null)
                CameraController.instance.ZoomIn(0.3f, 10000.0f, 3.0f, false);
        }
        else
            Ready();
    }

    void CreateTextEffectUsingItem(int TmpIndex)
    {
        Instantiate(Resources.Load("Prefabs/Play/Effects/TextItemEffect" + TmpIndex.ToString()));
    }

    public void Item_Book()
    {
        // Repeat calls do nothing while a book is already reserved.
        if (ReserveItemBook == true)
            return;

        ReserveItemBook = true;

        CreateTextEffectUsingItem(0);
    }

    public void Item_MovingSpeed()
    {
        Player TmpPlayer = FindObjectOfType(typeof(Player)) as Player;
        if (TmpPlayer != null)
        {
            // Adds 15% of the current speed, e.g. 10 becomes 11.5.
            float TmpIncMovingSpeed = TmpPlayer.MovingSpeed * 0.15f;
            TmpPlayer.AddMovingSpeed(TmpIncMovingSpeed);
        }

        GameObject TmpMovingTrailGO = (GameObject)Instantiate(Resources.Load("Prefabs/Play/Particles/MovingTrail"));

        // The trail follows the character sprite at local z 50.
        TmpMovingTrailGO.transform.parent = PlayerHealth.instance.PS_Character.transform;
        TmpMovingTrailGO.transform.localPosition = new Vector3(0, 0, 50);

        CreateTextEffectUsingItem(1);
    }

    public void Item_Small()
    {
        Player TmpPlayer = FindObjectOfType(typeof(Player)) as Player;
        if (TmpPlayer != null)
        {
            // Sets the default size to 0.85 and eases there over two seconds.
            TmpPlayer.SetDefaultSize(0.85f);
            TmpPlayer.ScaleTo(TmpPlayer.GetDefaultSize(), 2.0f);
        }

        CreateTextEffectUsingItem(2);
    }

    public void Item_FinalFlight()
    {
        IsUsedFinalFlight = true;

        Instantiate(Resources.Load("Prefabs/Play/UI/Fever"), Vector3.zero, Quaternion.identity);

        // PauseOffGame must run before the state becomes FinalFlight, since it acts only from
        // Pause; Fever's Die checks FinalFlight to hand the ending back to DecisionStopGame.
        PauseOffGame();

        gameState = GameState.FinalFlight;

        CreateTextEffectUsingItem(3);
    }

    public void CreatePopupBatonTouch()
    {
        // Marked as used before the popup, so IsAvailableBaton rejects a second baton.
        IsUsedBatonTouch = true;

        Popup_BatonTouch TmpPopup = (Popup_BatonTouch)Instantiate(Resources.Load("Prefabs/Play/UI/Popup_BatonTouch", typeof(Popup_BatonTouch)), Vector3.zero, Quaternion.identity);
        if (TmpPopup != null)
            TmpPopup.Init(this, PlayerHealth.instance.CharacterType);
    }

    public void BatonTouch(int TmpNewCharacterType)
    {
        // A revival bomb goes off at the player before the new character is created, then play
        // resumes.
        CreateRevivalBomb();

        CreateCharacter(TmpNewCharacterType);

        PauseOffGame();

        CreateTextEffectUsingItem(4);
    }

    public void Item_GoldDouble()
    {
    }

    public void Item_ExpDouble()
    {
    }

    public void Ready()
    {
        gameState = GameState.Ready;

        // Controls turn on at Ready, before StartGame starts the timer.
        SetActiveOfController(true);

        Instantiate(Resources.Load("Prefabs/Play/UI/ReadyGo"), Vector3.zero, Quaternion.identity);
    }

    public void StartGame()
    {
        Btn_Pause.SetActive(true);

        gameState = GameState.Play;

        Mng_Timer.StartTimer();

        if (ReserveItemBook == true)
        {
            ReserveItemBook = false;
            // A book reserved by Item_Book starts here.
            Instantiate(Resources.Load("Prefabs/Play/UI/ItemBook"), Vector3.zero, Quaternion.identity);
        }
    }

    void CreatePopopPause()
    {
        if (gameState != GameState.Play)
            return;

        // Time.timeScale and the music stop only on this pause path; PauseOffGame restores both.
        Time.timeScale = 0.0f;

        Mng_BGM TmpMng_BGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
        if (TmpMng_BGM != null)
            TmpMng_BGM.PauseOnBGM();

        PauseOnGame();
        Instantiate(Resources.Load("MessageBox/MessageBox_Pause"), Vector3.zero, Quaternion.identity);
    }

    void PauseOnGame()
    {
        // Only Play can pause, so repeat calls keep the first saved scale.
        if (gameState != GameState.Play)
            return;

        gameState = GameState.Pause;

        TimeScaleBeforePause = Mng_Timer.TimeScale;

        Mng_Timer.TimeScale = 0.0f;
        Mng_Timer.PauseOnTimer();

        SetActiveOfController(false);
    }

    public void PauseOffGame()
    {
        // Only Pause can resume.
        if (gameState != GameState.Pause)
            return;

        gameState = GameState.Play;

        Time.timeScale = 1.0f;

        Mng_BGM TmpMng_BGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
        if (TmpMng_BGM != null)
            TmpMng_BGM.PauseOffBGM();

        Mng_Timer.AddTimeScale(TimeScaleBeforePause);
        Mng_Timer.PauseOffTimer();

        SetActiveOfController(true);
    }

    public void DecisionStopGame()
    {
        ShakeCamera();

        // A vehicle revival heals fully and plays on without pausing; otherwise play pauses and
        // the final flight or a popup decides what comes next.
        if (RevivalWithVehicle == true)
        {
            PlayerHealth.instance.OnHeal(1.0f);

            RevivalWithVehicle = false;

            Instantiate(Resources.Load("Prefabs/Play/Effects/ShockWhite"), Player.TfMy.position, transform.rotation);

            CreateRevivalBomb();
        }
        else
        {
            PauseOnGame();

            if (IsUsedFinalFlight == false)
            {
                // A reserved final flight (index 3) is used automatically and cleared from saved
                // data.
                if (RandomItemIndex == 3)
                {
                    items.RandomItem = -1;
                    GameData.item = items;

                    Item_FinalFlight();
                }
                else if (IsAvailableFinalFlight() == true || IsAvailableBaton() == true)
                    UseEndingItems();
                else
                    QRevivalWithCash();
            }
            else
                QRevivalWithCash();
        }
    }

    public void QRevivalWithCash()
    {
        Popup_RevivalWithCash TmpPopup = (Popup_RevivalWithCash)Instantiate(Resources.Load("Prefabs/Play/UI/Popup_RevivalWithCash", typeof(Popup_RevivalWithCash)), Vector3.zero, Quaternion.identity);
        if (TmpPopup != null)
            TmpPopup.Init(this);
    }

    public void Revival()
    {
        // A cash revival heals fully and also starts a fever.
        PlayerHealth.instance.OnHeal(1.0f);

        Instantiate(Resources.Load("Prefabs/Play/UI/Fever"), Vector3.zero, Quaternion.identity);

        PauseOffGame();
    }

    void UseEndingItems()
    {
        Popup_SelectEndingItem Popup_SelectEndingItem = (Popup_SelectEndingItem)Instantiate(Resources.Load("Prefabs/Play/UI/Popup_SelectEndingItem", typeof(Popup_SelectEndingItem)), Vector3.zero, Quaternion.identity);
        if (Popup_SelectEndingItem != null)
            Popup_SelectEndingItem.Init(this);
    }

    public bool IsAvailableFinalFlight()
    {
        bool TmpAvailable = true;
        // Unavailable when none is owned, when it was already used, or when index 3 has reserved
        // it for automatic use.
        if (items.FinalFlight.get() <= 0 || IsUsedFinalFlight == true || RandomItemIndex == 3)
            TmpAvailable = false;
        return TmpAvailable;
    }

    public bool IsAvailableBaton()
    {
        bool TmpAvailable = true;

        int TmpCountOfOtherCharacter = 0;
        // Counts the other character types 0 to 2 whose first matching entry has uses left; type 0
        // counts as 100, so it always qualifies. E.g. playing as type 1 or 2 with a type-0 entry
        // present, a baton is possible whenever one is owned and unused.
        for (int i = 0; i < 3; i++)
        {
            if (i != PlayerHealth.instance.CharacterType)
            {
                for (int j = 0; j < GameData.characters.Count; j++)
                {
                    if (i == GameData.characters[j].Type.get())
                    {
                        int TmpCount = GameData.characters[j].Count.get();
                        if (GameData.characters[j].Type.get() == 0)
                            TmpCount = 100;

                        if (TmpCount > 0)
                            TmpCountOfOtherCharacter++;

                        break;
                    }
                }
            }
        }

        bool TmpHasBaton = GameManager.items.Baton.get() > 0;
        bool TmpHasOtherCharacter = TmpCountOfOtherCharacter > 0;

        if (TmpHasBaton == false || IsUsedBatonTouch == true || TmpHasOtherCharacter == false)
            TmpAvailable = false;
        return TmpAvailable;
    }

    public void StopGame()
    {
        // A stop during Play shakes the camera and pauses first.
        if (gameState == GameState.Play)
        {
            ShakeCamera();

            PauseOnGame();
        }

        // Once the state is Stop, further calls return here, so the voice and popup are scheduled
        // once.
        if (gameState == GameState.Stop)
            return;

        gameState = GameState.Stop;

        int TmpScore = Mng_Score.instance.GetCurrentTotalScore();

        // Adds 1% per user level, e.g. 1000 at level 20 becomes 1200.
        TmpScore = (int)(TmpScore * (1 + 0.01f * GameData.user.Level.get()));

        // A screenshot is captured only when this scaled score beats the best.
        if (TmpScore > GameData.record.GetBestTotalScore())
        {
            string screenShotName = "HighLightScreenshot.png";
            Application.CaptureScreenshot(screenShotName);
        }

        // The dying voice plays one second in and the result popup appears two seconds in.
        Invoke("PlayAudioDyingVoice", 1.0f);
        Invoke("CreatePopupGameResult", 2.0f);
    }

    void PlayAudioDyingVoice()
    {
        // Random.Range(0, 3) picks clip 0, 1 or 2.
        FrequentFunction.PlayOneShotAudio("Audios/Play/Voice/Die/" + PlayerHealth.instance.CharacterType.ToString() + "/" + Random.Range(0, 3).ToString());
    }

    void CreatePopupGameResult()
    {
        Instantiate(Resources.Load("Prefabs/Etc/Popups/Popup_Result"), Vector3.zero, Quaternion.identity);
    }

    void ShakeCamera()
    {
        ShakeCamera TmpShakeCamera = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
        if (TmpShakeCamera != null)
        {
            TmpShakeCamera.SetOption(32.0f, 30.0f);
            TmpShakeCamera.StartLeftRightShake(1.0f);
        }
    }

    public void SetActiveOfController(bool Active)
    {
        Mng_Control TmpMng_Control = FindObjectOfType(typeof(Mng_Control)) as Mng_Control;
        if (TmpMng_Control != null)
            TmpMng_Control.SetActive(Active);
    }

    void CreateRevivalBomb()
    {
        Instantiate(Resources.Load("4_Play/Weapons/Weapon_RevivalBomb"), Player.TfMy.position, Quaternion.identity);
    }
}
