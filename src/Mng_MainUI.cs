/*
 * Runs the main menu screen as a lazily found singleton. Start decides what greets the player: the
 * cartoon on first run, an ID prompt, the daily gift on a new day, or the next one-time bonus
 * popup. It then wires the start buttons and shows the main menu or the market. FixedUpdate
 * redraws coin icons and the recharge timer each physics step and credits coins earned from
 * elapsed server time. GameStart spends a coin only after OnLevelWasLoaded has set CanPlayGame. It
 * then sets IsLoadingScene, which freezes FixedUpdate and menu switching. Purchase offers go
 * through OK/Cancel boxes that call back methods on this object by name.
 */
using System;
using UnityEngine;

public class Mng_MainUI : MonoBehaviour
{
    public Mng_MainMenu MngMainMenu;
    public Mng_Market MngMarket;

    public SpriteText[] Lbl_Gold;
    public SpriteText[] Lbl_Cash;

    public SpriteText Lbl_Time;
    public SpriteText Lbl_CoinInMarket;
    public PackedSprite[] PS_Coin;

    public UIButton[] Btn_GameStart;
    public PackedSprite[] PS_GameStart;

    public GameObject Pf_CoinEffect;
    public GameObject GO_CoinFree;

    bool IsLoadingScene = false; // 씬을 불러오는 과정인지.
    /// <summary>
    /// Stays false until OnLevelWasLoaded runs; until then GameStart returns without doing
    /// anything.
    /// </summary>
    bool CanPlayGame = false;

    public SpriteText Lbl_PricePetSlot;

    public PopupParent popupDailyGift;



    /// <summary>
    /// Filled on first access to instance by searching the scene, then reused.
    /// </summary>
    private static Mng_MainUI s_Instance = null;

    public static Mng_MainUI instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Mng_MainUI)) as Mng_MainUI;
            }

            return s_Instance;
        }
    }

    void OnApplicationQuit()
    {
        // Cleared on quit so a later access searches the scene again instead of keeping a
        // destroyed object.
        s_Instance = null;
    }

	// Use this for initialization
	void Start ()
    {
        // Hidden up front so the gift popup appears only when the day-change branch below shows
        // it.
        popupDailyGift.HidePopup();
        Lbl_PricePetSlot.Text
            = string.Format(Localization.instance.Get("Money"), 4.ToString("N0"));

        RankManager.instance.SetPlayerID(GameData.user.ID);

        // 아이디 넣기.
        if (PlayerPrefs.GetInt("Cartoon", 0) == 0)
        {
            // A "Cartoon" flag of 0 means the cartoon has not been finished, since Cartoon sets it
            // to 1 when it closes. The ID prompt and login rewards are skipped on this visit.
            ShowCartoon();
        }
        else
        {
            if (string.IsNullOrEmpty(GameData.user.ID))
            {
                // Without an ID only the prompt appears, and daily gift and bonus handling wait
                // for a later visit.
                Instantiate(Resources.Load("MessageBox/MessageBox_InsertID"),
                    Vector3.zero,
                    Quaternion.identity);
            }
            else  // 아이디가 있다면.
            {
                // 일일 로그인바구니
                // 0:접속안함. 1:1일. 2:2일이상 경과
                double DayLogin = GameData.GetDaysSinceLastLogin();
                // A value of 0 means same day, which falls to the bonus sequence below.
                if (DayLogin > 0) // 날짜가 하루지났다면.
                {
                    // Only a gap of exactly one day extends the streak. For example, 7 becomes 8
                    // and is then reset to 0. Any longer gap breaks the streak back to 0.
                    if (DayLogin == 1)
                    {
                        GameData.user.Continuity.Add(1);
                        if(GameData.user.Continuity.get() > 7)
                        { GameData.user.Continuity.set(0); }
                    }
                    else
                    {
                        GameData.user.Continuity.set(0);
                    }
                    
                    popupDailyGift.ShowPopup();

                    // The login date is stamped and saved only here, so the gift and DAU count
                    // happen once per day.
                    GameData.SetLastLoginDate();
                    GameData.SaveGameData();
                    GameServerManager.Instance.CountDAU();
                }
                else
                {
                    // One bonus popup is shown per same-day visit, taking indexes 4, 6, 5, 7, 3,
                    // 2, 10, 0, 1 in order as the saved counter goes from 0 to 8.
                    int bonusCount = GameData.user.BonusCount.get();

                    if (bonusCount < 9) // 9번 까지.
                    {
                        switch (bonusCount)
                        {
                            case 0:
                                GetBonus(4);
                                break;
                            case 1:
                                GetBonus(6);
                                break;
                            case 2:
                                GetBonus(5);
                                break;
                            case 3:
                                GetBonus(7);
                                break;
                            case 4:
                                GetBonus(3);
                                break;
                            case 5:
                                GetBonus(2);
                                break;
                            case 6:
                                GetBonus(10);
                                break;
                            case 7:
                                GetBonus(0);
                                break;
                            case 8:
                                GetBonus(1);
                                break;
                        }
                        GameData.user.BonusCount.Add(1);
                        GameData.SaveGameData();
                    }

                    // bonusCount was read before the increment, so the visit that shows index 1
                    // (counter 8) does not also show index 9. Index 9 comes on a later visit once
                    // the level is 3 or more. The counter then becomes 10, and neither branch runs
                    // again.
                    if (GameData.user.Level.get() >= 3 && bonusCount == 9) // 레벨이 3 이상이고 9번 검사를 안했다면.
                    {
                        // 텍스트 보여주기만 하면됨.
                        GetBonus(9);
                        GameData.user.BonusCount.Add(1);
                        GameData.SaveGameData();
                    }
                }
            }
        }
        IsLoadingScene = false;

        for (int i = 0; i < Btn_GameStart.Length; i++)
        {
            // Every start button shares BtnDelegate, so all start sprites light together.
            Btn_GameStart[i].AddInputDelegate(BtnDelegate);
        }



        ShowMainMenu();
        RenewAll();

        // GoToMarket opens the market once and is then cleared, so the next load returns to the
        // main menu.
        if (PlayerPrefs.GetInt("GoToMarket", 0) == 1)
        {
            ShowMarket();
        }
        PlayerPrefs.SetInt("GoToMarket", 0);
	}

    void OnLevelWasLoaded(int level) // 씬 로딩이 완료되었다면 호출된다.
    {
        CanPlayGame = true;
    }

    public void RenewAll()
    {
        RenewUI_GoldCash();

        // The main menu is refreshed only while it is active in the hierarchy.
        if (MngMainMenu.gameObject.activeInHierarchy)
        {
            MngMainMenu.RenewAll();
        }
    }

    public void RenewUI_GoldCash()
    {
        // Exactly two gold and two cash labels are expected.
        for (int i = 0; i < 2; i++)
        {
            Lbl_Gold[i].Text
                = GameData.user.Gold.get().ToString("N0");
            Lbl_Cash[i].Text
                = GameData.user.Cash.get().ToString("N0");
        }
    }

    void FixedUpdate()
    {
        // Once a game start is under way, coin display and recharge stop.
        if(IsLoadingScene)
        {
            return;
        }
        
        for (int i = 0; i < PS_Coin.Length; i++)
        {
            // The first Coin icons are lit. For example, with Coin 3, icons 0 to 2 play animation
            // 1 and the rest play animation 0.
            if (i < GameData.user.Coin.get())
            {
                PS_Coin[i].PlayAnim(1);
            }
            else
            {
                PS_Coin[i].PlayAnim(0);
            }
        }

        if (Lbl_CoinInMarket.gameObject.activeInHierarchy)
        {
            Lbl_CoinInMarket.Text
                = GameData.user.Coin.get().ToString("N0");
        }

        #region 타이머
        // At or above the maximum there is no countdown, only "Max" or the surplus as "+N".
        if (GameData.user.Coin.get() >= CV.MaxCountOfCoins)
        {
            // 플러스 해서 0보다 크면 출력하고 아니면.
            int plus = GameData.user.Coin.get() - CV.MaxCountOfCoins;
            if (plus > 0)
            {
                Lbl_Time.Text = Mng_Text.CombineString("+", plus.ToString());
            }
            // Max 출력하기.
            else
            {
                Lbl_Time.Text = "Max";
            }
        }
        else
        {
            DateTime ServerTime = GameData.GetCurrentServerTime();
            TimeSpan tSpan = ServerTime - GameData.user.LastChargingTime;

            // 10분 이상 지났다면
            if (tSpan.TotalSeconds >= 600)
            {
                // 몇분 되었는지.
                int Amount = (int)(tSpan.TotalMinutes / CV.ChargingMinuteOfCoin);
                int max = CV.MaxCountOfCoins - GameData.user.Coin.get();
                if (Amount > max)
                {
                    Amount = max;
                }

                // 순수한 초 - 현재 몇초 더되었는지.
                int Second = ((int)tSpan.TotalSeconds % 600);
                // 최근 충전된 시간 -(초로 나머지 연산) 1~10분까지의 초 가짐.
                ServerTime = ServerTime.AddSeconds(-Second);

                GameData.AddCoin(Amount, ServerTime);
            }
            else
            {
                // 몇분되었는지.
                int minute = 9 - tSpan.Minutes;
                // 몇초되었는지.
                int second = 59 - tSpan.Seconds;

                // 새로운 코인 충전중.
                if (minute < 10 && second < 60)
                {
                    Lbl_Time.Text = string.Format("{0:D2}:{1:D2}", minute, second);
                }
                // 시간 초과됐는데 아직 처리 안됌.
                else
                {
                    // This is reached when the span is negative, for example when server time is
                    // earlier than LastChargingTime. Negative Minutes or Seconds push minute or
                    // second past its range. It calls AddCoin with zero coins and the current
                    // server time.
                    GameData.AddCoin(0, GameData.GetCurrentServerTime());
                }
            }
        }

        // The free-coin offer is visible only while the player is out of coins.
        if (GameData.user.Coin.get() <= 0)
        {
            GO_CoinFree.SetActive(true);
        }
        else
        {
            GO_CoinFree.SetActive(false);
        }
        #endregion
    }

    void BtnDelegate(ref POINTER_INFO ptr)
    {
        // Pressed, tapped or dragged states light the start sprites, and any other event returns
        // them to animation 0.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
            for (int i = 0; i < PS_GameStart.Length;i++)
                PS_GameStart[i].PlayAnim(1);
        }
        else
        {
            for (int i = 0; i < PS_GameStart.Length; i++)
                PS_GameStart[i].PlayAnim(0);
        }
    }

    void GameStart()
    {
        //[마지막으로 선택한 캐릭터] 가 무엇인지.
        if (!CanPlayGame)
        {
            return;
        }

        if (IsLoadingScene)
        {
            return;
        }

        int index = GameData.GetIndexOfCharacter(GameData.SelectedCharacter);
        if (index >= 0)
        {
            int Coin = GameData.user.Coin.get();

            // 부족한게 없다면.
            if (Coin > 0)
            {
                #region 코인 소비하기
                // A full stock goes through ConsumeMaxCoin with the current server time, since no
                // recharge timer runs at the maximum. Below the maximum, one coin is consumed.
                if (GameData.user.Coin.get() == CV.MaxCountOfCoins)
                {
                    GameData.ConsumeMaxCoin(GameData.GetCurrentServerTime());
                }
                else
                {
                    GameData.ConsumeCoin(1);
                }
                #endregion

                // 터치 이펙트 사운드 재생.
                FrequentFunction.PlayOneShotAudio("Audios/UI/GameStart");
                // The effect is spawned at the first start button, offset -10 on z in its local
                // space.
                Instantiate(Pf_CoinEffect, Btn_GameStart[0].transform.TransformPoint(0, 0, -10),
                    Quaternion.identity);
                // Blocks repeat starts, menu switches and FixedUpdate from here on.
                IsLoadingScene = true;
            }
            else
            {
                // With no coins, an OK/Cancel box offers the coin purchase, and OK calls
                // Show_BillingPopupCoin6 on this object.
                string Message = string.Format(Localization.instance.Get("QPurchaseCoinFree")
                    , 2.ToString("N0"));

                Mng_MessageBox.instance.CreateMessageBox_OKCancel(Message, this.gameObject, "Show_BillingPopupCoin6");
            }
        }
    }

    void Show_BillingPopupCoin6()
    {
        Mng_Popup.instance.Show_BillingPopupCoin6();
    }

    void Click_BtnShowMainMenu()
    {
        FrequentFunction.PlayOneShotAudio("Audios/UI/ClickBtn0");
        ShowMainMenu();
    }

    void ShowMainMenu()
    {
        if (IsLoadingScene)
        {
            return;
        }
        MngMarket.Hide();
        MngMainMenu.Show();
    }

    void ShowMarket()
    {
        if (IsLoadingScene)
        {
            return;
        }
        MngMainMenu.Hide();
        MngMarket.Show();
    }

    void Click_BtnPurchasePetSlot()
    {
        // Does nothing if the pet slot is already owned.
        if (GameData.user.PetSlot.get() > 0)
        {
            return;
        }

        string Message = string.Format(Localization.instance.Get("QPurchasePetSlot")
            , 4.ToString("N0"));

        Mng_MessageBox.instance.CreateMessageBox_OKCancel(Message, this.gameObject, "Show_BillingPopupPurchasePetSlot");
    }

    void Show_BillingPopupPurchasePetSlot()
    {
        // Item "014" is purchased, and on success the billing manager calls PurchasePetSlot on
        // this object.
        CNBillingManager.instance.purchaseItem("014", this.gameObject, "PurchasePetSlot", -1);
    }

    // 구매한 후 실행되야합니다.
    void PurchasePetSlot()
    {
        // The slot is marked owned and saved before the pet image and currency labels are
        // refreshed.
        GameData.user.PetSlot.set(1);
        GameData.SaveGameData();

        instance.MngMainMenu.RenewUI_SelectedPetImage();
        RenewUI_GoldCash();

        FrequentFunction.PlayOneShotAudio("Audios/UI/PurchasedCharacter");
    }

    public void ShowCartoon()
    {
        Instantiate(Resources.Load("2_MainMenu/Cartoon"),
            new Vector3(0, 0, 0),
            Quaternion.identity);
    }

    public void GetBonus(int Index)
    {
        // Loads the popup prefab as Popup_GetBonus. Init receives Index, and if the instance is
        // null no Init call is made.
        Popup_GetBonus Popup_GetBonus = (Popup_GetBonus)Instantiate(Resources.Load("Prefabs/Etc/Popups/Popup_GetBonus",typeof(Popup_GetBonus)),
            new Vector3(0, 0, 0),
            Quaternion.identity);
        if (Popup_GetBonus != null)
        {
            Popup_GetBonus.Init(Index);
        }
    }

}
