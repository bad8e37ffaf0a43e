/*
 * Drives the shop screen, which has a market side (items plus three character abilities) and a
 * laboratory side (twelve weapons). A selection is kept as a category (0 item, 1 ability, 2
 * weapon) and an index, and each button handler sets that pair and calls RenewContents, which
 * rebuilds the text, price and highlight from it. RenewPrice leaves at most one of the gold, cash
 * or real-money prices non-zero, and that price, together with itemCode, is what the purchase and
 * upgrade methods later charge. Real-money paths go through a confirmation box and the billing
 * manager, which call back into this object by method name.
 */
using UnityEngine;

public class Mng_Market:MonoBehaviour {

	/// <summary>
	/// Selection category: 0 item, 1 ability, 2 weapon. It chooses which button array, text keys
	/// and price table apply.
	/// </summary>
	private int SelectItemType = 0;
	/// <summary>
	/// Index within the category in SelectItemType; every price, purchase and upgrade method reads
	/// it.
	/// </summary>
	private int SelectedItemIndex = 0;
	
	/// <summary>
	/// Gold and cash prices of the current selection, written with set() and read with get();
	/// RenewPrice rewrites them on every selection.
	/// </summary>
	private SInt PriceGold = new SInt();
	private SInt PriceCash = new SInt();
	public PackedSprite PS_Price;
	/// <summary>
	/// Real-money price of the current selection; it stays 0 unless RenewPrice picks a paid tier.
	/// </summary>
	private float PriceMoney = 0;

	public GameObject GO_Market;
	public GameObject GO_Laboratory;
	
	public UIButton Btn_Purchase;
	
	public UIRadioBtn RBtn_Market;
	public UIRadioBtn RBtn_Laboratory;
	
	public SpriteText Lbl_Name;
	public SpriteText Lbl_Price;
	public SpriteText Lbl_LimitLevel;
	public SpriteText Lbl_SimpleExplanation;
	public SpriteText Lbl_Explanation;
	public UIProgressBar Prg_Level;
	
	public Transform Tf_ImagePosition;
	private PackedSprite TmpPS_ItemImage;
	
	public SpriteText Lbl_RandomItem;
	
	public PackedSprite[] PS_ItemLockedIcon;
	public PackedSprite[] PS_ItemUpgradedIcon;
	
	public Transform Tf_New;
	
	public GameObject Pf_SelectedBling;
	/// <summary>
	/// Highlight placed over the selected button. Only one exists at a time: it is destroyed on
	/// reselection and in Hide.
	/// </summary>
	private GameObject Tmp_SelectedBling;
	
	//Market:Item
	public Transform[] Tf_BtnItems = new Transform[7];
	public SpriteText[] Lbl_ItemCount = new SpriteText[5];
	
	//Market:Ability
	public Transform[] Tf_BtnAbilities = new Transform[3];
	public SpriteText[] Lbl_LevelOfAbility = new SpriteText[3];

	//Laboratory
	public Transform[] Tf_BtnWeapons = new Transform[12];
	public UIProgressBar[] Prg_LevelOfWeapon = new UIProgressBar[12];
	public PackedSprite[] PS_WeaponLockedIcon = new PackedSprite[12];
	public PackedSprite[] PS_WeaponLockedBG = new PackedSprite[12];
	
	/// <summary>
	/// Most recent click sound. It is destroyed before a new sound starts so sounds do not stack.
	/// </summary>
	private OneShot_Audio TmpOSAudio;

	/// <summary>
	/// Billing product code for the current real-money ability or weapon tier. RenewPrice sets it
	/// and the billing popups read it later.
	/// </summary>
	private string itemCode = string.Empty;
	[System.Serializable]
	public class ContentsExplanation{
		public string Name;
		public int Price;
		
		public string SimpleExplanation;
		public string Explanation;
		
		public ContentsExplanation(){
			Name = string.Empty;
			Price = 0;
		
			Explanation = string.Empty;
		}
	}
	
	public void Show(){
		gameObject.SetActive(true);
		
		//상점으로
		if(PlayerPrefs.GetInt("GoToLaboratory",0)==0){
			ShowMarket();
		//연구실로
		}else{
			ShowLaboratory();
		}
		PlayerPrefs.SetInt("GoToLaboratory",0);	
	}
	
	public void Hide(){
		// Destroys the highlight and item image so that reopening starts from a clean selection.
		if(Tmp_SelectedBling!=null){
			Destroy(Tmp_SelectedBling);
		}
		
		if(TmpPS_ItemImage!=null){
			Destroy(TmpPS_ItemImage.gameObject);
		}
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The panels are switched before Renew_Quantities because it fills only the panel that is
	/// active in the hierarchy. The first ability is then selected so the details area is filled.
	/// </summary>
	private void ShowMarket(){
		RBtn_Market.Value = true;
		GO_Market.SetActive(true);
		GO_Laboratory.SetActive(false);
		Renew_Quantities();
		Click_BtnAbility0();
	}
	
	/// <summary>
	/// Same order as ShowMarket, ending with the first weapon selected.
	/// </summary>
	private void ShowLaboratory(){
		RBtn_Market.Value = false;
		GO_Market.SetActive(false);
		GO_Laboratory.SetActive(true);
		Renew_Quantities();
		Click_BtnWeapon0();
	}
	
	
	/// <summary>
	/// Refreshes only the panel that is currently active, so a call while both are hidden changes
	/// only the random item label.
	/// </summary>
	public void Renew_Quantities(){
		Item TmpItem = GameData.item;
		
		if(GO_Market.activeInHierarchy){
			if(TmpItem!=null){
				Lbl_ItemCount[0].Text = "x"+TmpItem.Book.get().ToString();
				Lbl_ItemCount[1].Text = "x"+TmpItem.MovingSpeed.get().ToString();
				Lbl_ItemCount[2].Text = "x"+TmpItem.Small.get().ToString();
				Lbl_ItemCount[3].Text = "x"+TmpItem.FinalFlight.get().ToString();
				Lbl_ItemCount[4].Text = "x"+TmpItem.Baton.get().ToString();
				
				// Slots 0 and 1 of the icon arrays belong to the WeaponChaser and UpgradedFever
				// items. A count above 0 swaps the locked icon for the upgraded one.
				if(TmpItem.WeaponChaser.get()>0){
					PS_ItemLockedIcon[0].Hide(true);
					PS_ItemUpgradedIcon[0].Hide(false);
				}else{
					PS_ItemLockedIcon[0].Hide(false);
					PS_ItemUpgradedIcon[0].Hide(true);
				}
				
				if(TmpItem.UpgradedFever.get()>0){
					PS_ItemLockedIcon[1].Hide(true);
					PS_ItemUpgradedIcon[1].Hide(false);
				}else{
					PS_ItemLockedIcon[1].Hide(false);
					PS_ItemUpgradedIcon[1].Hide(true);
				}
			}
			
			
			Lbl_LevelOfAbility[0].Text = "Lv "+GameData.user.RegenerationRate.get().ToString();
			Lbl_LevelOfAbility[1].Text = "Lv "+GameData.user.AvoidanceRate.get().ToString();
			Lbl_LevelOfAbility[2].Text = "Lv "+GameData.user.CriticalRate.get().ToString();
		}
		
		
		if(GO_Laboratory.activeInHierarchy){
			Weapon TmpWeapon = GameData.weapon;
			
			if(TmpWeapon!=null){
				// Each bar holds the level divided by ConstVariables.MaxLevelOfWeapons. The float
				// cast keeps the division from truncating, so a level below the maximum gives a
				// fraction and not 0.
				Prg_LevelOfWeapon[0].Value = (float)TmpWeapon.Bomb.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[1].Value = (float)TmpWeapon.Tornado.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[2].Value = (float)TmpWeapon.Laser.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[3].Value = (float)TmpWeapon.PowerShot.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[4].Value = (float)TmpWeapon.Suicide.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[5].Value = (float)TmpWeapon.Shark.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[6].Value = (float)TmpWeapon.Whirlpool.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[7].Value = (float)TmpWeapon.Fire.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[8].Value = (float)TmpWeapon.Freeze.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[9].Value = (float)TmpWeapon.Timer.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[10].Value = (float)TmpWeapon.Electricity.get()/ConstVariables.MaxLevelOfWeapons;
				Prg_LevelOfWeapon[11].Value = (float)TmpWeapon.Harpoon.get()/ConstVariables.MaxLevelOfWeapons;
				
				// The loop overwrites this with every unlocked index, so it ends at the
				// highest-numbered unlocked weapon, or 0 if none is unlocked. The "new" marker is
				// moved to that button.
				int TmpIndexOfNewestWeapon = 0;
				for(int i=0;i<Prg_LevelOfWeapon.Length;i++){
					if(Prg_LevelOfWeapon[i].Value>0){
						PS_WeaponLockedIcon[i].Hide(true);
						PS_WeaponLockedBG[i].Hide(true);
						TmpIndexOfNewestWeapon = i;
					}else{
						PS_WeaponLockedIcon[i].Hide(false);
						PS_WeaponLockedBG[i].Hide(false);
					}
				}
				
				Tf_New.position = Tf_BtnWeapons[TmpIndexOfNewestWeapon].TransformPoint(-25f,45f,-15f);
			}
		}
		
		
		// A negative RandomItem leaves the label with its previous text.
		if(TmpItem!=null&&TmpItem.RandomItem>=0){
			Lbl_RandomItem.Text = Localization.instance.Get(Mng_Text.CombineString("RandomEffect",TmpItem.RandomItem.ToString()));
		}
	}
	
	/// <summary>
	/// Must run before RenewContents, which reads both fields.
	/// </summary>
	private void SetTypeAndIndex(int TmpType,int TmpIndex){
		SelectItemType = TmpType;
		SelectedItemIndex = TmpIndex;
	}
	
	/// <summary>
	/// RenewPrice must follow RenewExplanation, because for an unowned weapon it replaces the
	/// "Upgrade" button text set there with "Purchase".
	/// </summary>
	private void RenewContents(){
		RenewExplanation();
		RenewPrice();
		
		CreateImage();
		
		CreateSelectEffect();
	}
		
	/// <summary>
	/// The highlight goes to local point (0,0,-5) of the selected button and replaces any previous
	/// highlight, then the click sound plays. An unknown category leaves it at the world origin.
	/// </summary>
	private void CreateSelectEffect(){
		Vector3 TmpLocation = Vector3.zero;
		switch(SelectItemType){
			case 0:
				TmpLocation = Tf_BtnItems[SelectedItemIndex].TransformPoint(0,0,-5);
				break;
			case 1:
				TmpLocation = Tf_BtnAbilities[SelectedItemIndex].TransformPoint(0,0,-5);
				break;
			case 2:
				TmpLocation = Tf_BtnWeapons[SelectedItemIndex].TransformPoint(0,0,-5);
				break;
		}
		
		if(Tmp_SelectedBling!=null){
			Destroy(Tmp_SelectedBling);
		}
		
		Tmp_SelectedBling = (GameObject)Instantiate(Pf_SelectedBling,TmpLocation,transform.rotation);
		
		PlayAudio_Btn();
	}
	
	
	private void RenewExplanation(){
		
		// Per-category key prefixes. Each is combined with the index through
		// Mng_Text.CombineString to look up the localized name and the short and long texts.
		string TmpNameKey = string.Empty;
		string TmpSimpleKey = string.Empty;
		string TmpExplanationKey = string.Empty;
		
		bool TmpIsLocked = true;
		switch(SelectItemType){
			case 0:
				TmpNameKey = "ItemName";
				TmpSimpleKey =  "ItemSExplanation";
				TmpExplanationKey = "ItemLExplanation";
				Btn_Purchase.Text = Localization.instance.Get("Purchase");
				break;
			case 1:
				TmpNameKey = "AbilityName";
				TmpSimpleKey =  "AbilitySExplanation";
				TmpExplanationKey = "AbilityLExplanation";
				Btn_Purchase.Text = Localization.instance.Get("Upgrade");
				break;
			case 2:
				TmpNameKey = "WeaponName";
				TmpSimpleKey =  "WeaponSExplanation";
				TmpExplanationKey = "WeaponLExplanation";
				Btn_Purchase.Text = Localization.instance.Get("Upgrade");
				break;
		}
		
		
		if(TmpIsLocked){
			Btn_Purchase.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}else{
			Btn_Purchase.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	
		Lbl_Name.Text = Localization.instance.Get(Mng_Text.CombineString(TmpNameKey,SelectedItemIndex.ToString()));
		Lbl_SimpleExplanation.Text = Localization.instance.Get(Mng_Text.CombineString(TmpSimpleKey,SelectedItemIndex.ToString()));
		Lbl_Explanation.Text = Localization.instance.Get(Mng_Text.CombineString(TmpExplanationKey,SelectedItemIndex.ToString()));
	}
	
	private void RenewPrice(){
		// All prices and itemCode are cleared first, so nothing from the previous selection
		// carries into a branch that sets only one of them.
		Lbl_LimitLevel.Text = string.Empty;
		
		PriceGold.set(0);
		PriceCash.set(0);
		PriceMoney = 0;
		itemCode = string.Empty;
		
		switch(SelectItemType){
		case 0:
			Prg_Level.Hide(true);
			// Fixed item prices. Index 6 is the only item priced in real money, and its billing
			// code is passed directly in Show_BillingPopupRandomGoldBox, not through itemCode.
			switch(SelectedItemIndex){
			case 0:
				PriceGold.set(800);
				break;
			case 1:
				PriceGold.set(300);
				break;
			case 2:
				PriceGold.set(300);
				break;
			case 3:
				PriceGold.set(500);
				break;
			case 4:
				PriceGold.set(1200);
				break;
			case 5:
				PriceGold.set(500);
				break;
			case 6:
				PriceMoney = 2;
				break;
			case 7:
				PriceGold.set(19999);
				break;
			case 8:
				PriceGold.set(19999);
				break;
			}
			
			// Indices 7 and 8 get the permanent-item label.
			if(SelectedItemIndex>6){
				Lbl_LimitLevel.Text = Localization.instance.Get("PermanentItem");
			}
			break;
			
		case 1:
			Prg_Level.Hide(true);
			
			int TmpLevel = 0;
			switch(SelectedItemIndex){
			case 0:
				TmpLevel = GameData.user.RegenerationRate.get();
				break;
			case 1:
				TmpLevel = GameData.user.AvoidanceRate.get();
				break;
			case 2:
				TmpLevel = GameData.user.CriticalRate.get();
				break;
			}
			
			// Ability cost by current level. Levels 0–4 cost gold at 50 + level × 50, so level 0
			// costs 50 and level 4 costs 250. From level 5 the cost is real money in bands (5;
			// 6–15; 16–20; 21 and up), each with its own billing code, and platform 2 doubles the
			// middle two bands, for example from 0.5 to 1 for levels 6–15.
			if(TmpLevel<5){
				PriceGold.set(50+(TmpLevel*50));
			}else if(TmpLevel<6){
				PriceMoney = 0.1f;
				itemCode = "008";
				
				if(CNBillingManager.instance.platform == 2) {
					PriceMoney = 0.1f;
				}
			}else if(TmpLevel<16){
				PriceMoney = 0.5f;
				itemCode = "009";
				
				if(CNBillingManager.instance.platform == 2) {
					PriceMoney = 1f;
				}
			}else if(TmpLevel<21){
				PriceMoney = 1;
				itemCode = "010";
				
				if(CNBillingManager.instance.platform == 2) {
					PriceMoney = 2f;
				}
			}else{
				PriceMoney = 2;
				itemCode = "011";
				
				if(CNBillingManager.instance.platform == 2) {
					PriceMoney = 2f;
				}
			}
			break;
			
		case 2:
			Weapon TmpWeapon = GameData.weapon;
		
			if(TmpWeapon!=null){
				int TmpLevelOfWeapon = 0;
				switch(SelectedItemIndex){
				case 0: TmpLevelOfWeapon = TmpWeapon.Bomb.get(); break;
				case 1: TmpLevelOfWeapon = TmpWeapon.Tornado.get(); break;
				case 2: TmpLevelOfWeapon = TmpWeapon.Laser.get(); break;
				case 3: TmpLevelOfWeapon = TmpWeapon.PowerShot.get(); break;
				case 4: TmpLevelOfWeapon = TmpWeapon.Suicide.get(); break;
				case 5: TmpLevelOfWeapon = TmpWeapon.Shark.get(); break;
				case 6: TmpLevelOfWeapon = TmpWeapon.Whirlpool.get(); break;
				case 7: TmpLevelOfWeapon = TmpWeapon.Fire.get(); break;
				case 8: TmpLevelOfWeapon = TmpWeapon.Freeze.get(); break;
				case 9: TmpLevelOfWeapon = TmpWeapon.Timer.get(); break;
				case 10: TmpLevelOfWeapon = TmpWeapon.Electricity.get(); break;
				case 11: TmpLevelOfWeapon = TmpWeapon.Harpoon.get(); break;
				}
				
				// Shows the selected weapon's level as a fraction of the maximum, like the
				// laboratory bars.
				Prg_Level.Value = (float)TmpLevelOfWeapon/ConstVariables.MaxLevelOfWeapons;
				Prg_Level.Hide(false);
				
				if(TmpLevelOfWeapon>0){
					int TmpStandardGold = 0;
					int TmpIncreasedGold = 0;
				
					switch(SelectedItemIndex){
					case 0: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 1: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 2: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 3: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 4: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 5: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 6: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 7: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 8: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 9: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 10: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					case 11: TmpStandardGold = 50; TmpIncreasedGold =50; break;
					}
				
					// Owned weapon: levels 1–3 cost gold at 50 + (level − 1) × 50, so level 1
					// costs 50 and level 3 costs 150 with the values above. Levels 4–7 cost 1 in
					// real money and level 8 and above cost 2.
					if(TmpLevelOfWeapon<4){
						PriceGold.set(TmpStandardGold+((TmpLevelOfWeapon-1)*TmpIncreasedGold));
					}else if(TmpLevelOfWeapon<8){
						PriceMoney = 1;
						itemCode = "012";
					}else{
						PriceMoney = 2;
						itemCode = "013";
					}
				}else{
					// Unowned weapon: a one-off gold unlock price and a minimum level that is
					// shown only as a hint. Weapons 0 and 1 unlock for 0 gold and show no level
					// hint.
					int TmpMinLevel = 0;
					
					switch(SelectedItemIndex){
					case 0:
						PriceGold.set(0);
						TmpMinLevel = 0;
						break;
					case 1:
						PriceGold.set(0);
						TmpMinLevel = 0;
						break;
					case 2:
						PriceGold.set(2500);
						TmpMinLevel = 2;
						break;
					case 3:
						PriceGold.set(5000);
						TmpMinLevel = 4;
						break;
					case 4:
						PriceGold.set(7500);
						TmpMinLevel = 6;
						break;
					case 5:
						PriceGold.set(11000);
						TmpMinLevel = 8;
						break;
					case 6:
						PriceGold.set(14000);
						TmpMinLevel = 10;
						break;
					case 7:
						PriceGold.set(16500);
						TmpMinLevel = 12;
						break;
					case 8:
						PriceGold.set(19500);
						TmpMinLevel = 14;
						break;
					case 9:
						PriceGold.set(22500);
						TmpMinLevel = 16;
						break;
					case 10:
						PriceGold.set(25000);
						TmpMinLevel = 18;
						break;
					case 11:
						PriceGold.set(28000);
						TmpMinLevel = 20;
						break;
					}
					
					Btn_Purchase.Text = Localization.instance.Get("Purchase");
					
					if(TmpMinLevel>0){
						Lbl_LimitLevel.Text = string.Format(Localization.instance.Get("LimitLevel"),TmpMinLevel.ToString("N0"));
					}
				}
			}
			break;
		}
		
		// These checks run in order gold, cash, money. Each one clears the others, so a later
		// non-zero price would win. A free unlock, with no price at all, shows a gold price of 0.
		if(PriceGold.get()>0 || (PriceCash.get()==0 && PriceMoney==0)){
			PriceCash.set(0);
			PriceMoney = 0;
			
			// Animation 0 of the price icon is used for gold and animation 1 for cash.
			PS_Price.gameObject.SetActive(true);
			PS_Price.PlayAnim(0);
			Lbl_Price.Text = PriceGold.get().ToString("N0");
		}
		
		if(PriceCash.get()>0){
			PriceGold.set(0);
			PriceMoney = 0;
			
			PS_Price.gameObject.SetActive(true);
			PS_Price.PlayAnim(1);
			Lbl_Price.Text = PriceCash.get().ToString("N0");
		}
		
		if(PriceMoney>0){
			PriceGold.set(0);
			PriceCash.set(0);
			
			// A real-money price hides the icon and is shown with one decimal inside the localized
			// "Money" format, for example 2.0.
			PS_Price.gameObject.SetActive(false);
			Lbl_Price.Text = string.Format(Localization.instance.Get("Money"),PriceMoney.ToString("N1"));
		}
	}
	
	private void CreateImage(){
	
	}
	
	
	/////////////////////////////EVENT BY CLICK BUTTON/////////////////////////////
	
	//아이템 탭 선택
	private void Click_BtnItem0(){
		SetTypeAndIndex(0,0);
		RenewContents();
	}
	
		/// <summary>
		/// Each handler here records category 0 and its own index, then rebuilds the details. The
		/// ability and weapon handlers below follow the same pattern with categories 1 and 2.
		/// </summary>
		private void Click_BtnItem1(){
		SetTypeAndIndex(0,1);
		RenewContents();
	}
		private void Click_BtnItem2(){
		SetTypeAndIndex(0,2);
		RenewContents();
	}
		private void Click_BtnItem3(){
		SetTypeAndIndex(0,3);
		RenewContents();
	}
		private void Click_BtnItem4(){
		SetTypeAndIndex(0,4);
		RenewContents();
	}
		private void Click_BtnItem5(){
		SetTypeAndIndex(0,5);
		RenewContents();
	}
		private void Click_BtnItem6(){
		SetTypeAndIndex(0,6);
		RenewContents();
	}
		private void Click_BtnItem7(){
		SetTypeAndIndex(0,7);
		RenewContents();
	}
		private void Click_BtnItem8(){
		SetTypeAndIndex(0,8);
		RenewContents();
	}
	
	//강화 탭 선택
	private void Click_BtnAbility0(){
		SetTypeAndIndex(1,0);
		RenewContents();
	}
		private void Click_BtnAbility1(){
		SetTypeAndIndex(1,1);
		RenewContents();
	}
		private void Click_BtnAbility2(){
		SetTypeAndIndex(1,2);
		RenewContents();
	}
	
	
	//무기 탭 선택
	private void Click_BtnWeapon0(){
		SetTypeAndIndex(2,0);
		RenewContents();
	}
		private void Click_BtnWeapon1(){
		SetTypeAndIndex(2,1);
		RenewContents();
	}
		private void Click_BtnWeapon2(){
		SetTypeAndIndex(2,2);
		RenewContents();
	}
		private void Click_BtnWeapon3(){
		SetTypeAndIndex(2,3);
		RenewContents();
	}
		private void Click_BtnWeapon4(){
		SetTypeAndIndex(2,4);
		RenewContents();
	}
		private void Click_BtnWeapon5(){
		SetTypeAndIndex(2,5);
		RenewContents();
	}
		private void Click_BtnWeapon6(){
		SetTypeAndIndex(2,6);
		RenewContents();
	}
		private void Click_BtnWeapon7(){
		SetTypeAndIndex(2,7);
		RenewContents();
	}
		private void Click_BtnWeapon8(){
		SetTypeAndIndex(2,8);
		RenewContents();
	}
		private void Click_BtnWeapon9(){
		SetTypeAndIndex(2,9);
		RenewContents();
	}
		private void Click_BtnWeapon10(){
		SetTypeAndIndex(2,10);
		RenewContents();
	}
		private void Click_BtnWeapon11(){
		SetTypeAndIndex(2,11);
		RenewContents();
	}
	
	
	
	//아이템/강화/무기 구매버튼 클릭
	private void Click_BtnPurchase(){
		// Gold and cash are checked before dispatch, and each shows its own "not enough" message.
		// A real-money price skips both checks and is settled later through the billing popup.
		if(SelectedItemIndex<0){
			return;
		}
		
		//돈/머니가 충분하지 않으면 리턴
		if(PriceGold.get()>0&&!IsEnoughGold(PriceGold.get())){
			return;
		}else if(PriceCash.get()>0&&!IsEnoughCash(PriceCash.get())){
			return;
		}
		
		switch(SelectItemType){
		case 0:
			PurchaseItem();
			break;
		case 1:
			CheckUpgradeCharacter();
			break;
		case 2:
			CheckUpgradeWeapon();
			break;
		}
	}
	
	
	//아이템구매
	private void PurchaseItem(){
		// The pending click sound is destroyed so that the purchase sound does not overlap it.
		if(TmpOSAudio!=null){
			Destroy(TmpOSAudio.gameObject);
		}
		
		bool TmpEnabledPurchase = true;
		
		// Passed to GameData.PurchaseItem. Only item 5 replaces the default of 1 with a random
		// value.
		int TmpRandomIndex = 1;
		
		switch(SelectedItemIndex){
		case 5:
			TmpRandomIndex = FrequentFunction.GetRandomValue(0,6);
			
			FrequentFunction.PlayOneShotAudio("Audios/UI/RandomBox");
			break;
			
		// Item 6 is paid in real money, so nothing is charged here. Pressing OK in the
		// confirmation box calls Show_BillingPopupRandomGoldBox, and a successful billing calls
		// PurchaseRandomGoldBox.
		case 6:
			TmpEnabledPurchase = false;
		
			string TmpMessage = string.Format(Localization.instance.Get ("QPurchaseWithMoney"),PriceMoney.ToString("N1"));
			Mng_MessageBox.instance.CreateMessageBox_OKCancel(TmpMessage,this.gameObject,"Show_BillingPopupRandomGoldBox");
			break;
		
		// Items 7 and 8 can be owned once; a second purchase is refused with "UpgradeFull".
		case 7:
			if(GameData.item.WeaponChaser.get()>0){
				TmpEnabledPurchase = false;
				
				Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("UpgradeFull"));
			}
			break;
			
		case 8:
			if(GameData.item.UpgradedFever.get()>0){
				TmpEnabledPurchase = false;
				
				Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("UpgradeFull"));
			}
			break;
		}
		
		if(TmpEnabledPurchase){
			FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeGold");
		
			GameData.PurchaseItem(SelectedItemIndex,TmpRandomIndex,PriceGold.get(),PriceCash.get());
		}
		
		// The refresh and the save run even when the purchase was refused or deferred to billing.
		RenewContents();
		Renew_Quantities();
		
		Mng_MainUI.instance.RenewUI_GoldCash();
		
		GameData.SaveGameData();
	}
	
	/// <summary>
	/// Bills product "006"; on success the billing manager calls PurchaseRandomGoldBox on this
	/// object by name.
	/// </summary>
	private void Show_BillingPopupRandomGoldBox(){
		CNBillingManager.instance.purchaseItem("006", this.gameObject, "PurchaseRandomGoldBox", -1);
	}
	
	private void PurchaseRandomGoldBox(){
		int TmpPrice = 0;
		
		// Grants 1000 to 3000 gold in steps of 500, one amount per result 0–4. Any other result
		// leaves the amount at 0.
		switch(FrequentFunction.GetRandomValue(0,5)){
			case 0:
				TmpPrice = 1000;
				break;
			case 1:
				TmpPrice = 1500;
				break;
			case 2:
				TmpPrice = 2000;
				break;
			case 3:
				TmpPrice = 2500;
				break;
			case 4:
				TmpPrice = 3000;
				break;
		}
		
		GameData.PurchaseGold(TmpPrice,0);
		
		Mng_MessageBox.instance.CreateMessageBox_OK(string.Format(Localization.instance.Get("PurchaseRandomGoldBox"),TmpPrice.ToString("N0")));
		
		Mng_MainUI.instance.RenewUI_GoldCash();
		GameData.SaveGameData();
		
		FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeGold");
		
	}
	
	//캐릭터 강화체크
	private void CheckUpgradeCharacter(){
		bool TmpCanUpgrade = false;
	
		// Each ability stops at level 25, and beyond that the player only sees "UpgradeFull".
		switch(SelectedItemIndex){
		case 0:
			if(GameData.user.RegenerationRate.get()<25){
				TmpCanUpgrade = true;
			}
			break;
		case 1:
			if(GameData.user.AvoidanceRate.get()<25){
				TmpCanUpgrade = true;
			}
			break;
		case 2:
			if(GameData.user.CriticalRate.get()<25){
				TmpCanUpgrade = true;
			}
			break;
		}
		
		if(TmpCanUpgrade){
			// A gold price upgrades at once. A real-money price first asks for confirmation, then
			// Show_BillingPopupUpgradeCharacter bills itemCode, and the billing callback runs
			// UpgradeCharacter. If both prices are 0, nothing happens.
			if(PriceGold.get()>0){
				UpgradeCharacter();
			}else if(PriceMoney>0){
				string TmpMessage = string.Format(Localization.instance.Get ("QPurchaseWithMoney"),PriceMoney.ToString("N1"));
				Mng_MessageBox.instance.CreateMessageBox_OKCancel(TmpMessage,this.gameObject,"Show_BillingPopupUpgradeCharacter");
			}
		}else{
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("UpgradeFull"));
		}
	}
	
	
	private void Show_BillingPopupUpgradeCharacter(){
		CNBillingManager.instance.purchaseItem(itemCode, this.gameObject, "UpgradeCharacter", -1);
	}
	
	//캐릭터 강화
	private void UpgradeCharacter(){
		// On the billing path PriceGold is 0, because RenewPrice cleared the gold price once a
		// real-money price was set, so the gold passed here is 0.
		GameData.UpgradeCharacter(SelectedItemIndex,PriceGold.get(),PriceCash.get());
		
		if(TmpOSAudio!=null){
			Destroy(TmpOSAudio.gameObject);
		}
		
		FrequentFunction.PlayOneShotAudio("Audios/UI/UpgradeAbility");
		
		RenewContents();
		Renew_Quantities();
		
		Mng_MainUI.instance.RenewUI_GoldCash();
		
		GameData.SaveGameData();
	}
	
	//무기 업그레이드 체크
	private void CheckUpgradeWeapon(){
		// Reads the live weapon level to choose between the level cap, an unlock and an upgrade.
		int TmpWeaponLevel = 0;
		switch(SelectedItemIndex){
		case 0: TmpWeaponLevel = GameData.weapon.Bomb.get(); break;
		case 1: TmpWeaponLevel = GameData.weapon.Tornado.get(); break;
		case 2: TmpWeaponLevel = GameData.weapon.Laser.get(); break;
		case 3: TmpWeaponLevel = GameData.weapon.PowerShot.get(); break;
		case 4: TmpWeaponLevel = GameData.weapon.Suicide.get(); break;
		case 5: TmpWeaponLevel = GameData.weapon.Shark.get(); break;
		case 6: TmpWeaponLevel = GameData.weapon.Whirlpool.get(); break;
		case 7: TmpWeaponLevel = GameData.weapon.Fire.get(); break;
		case 8: TmpWeaponLevel = GameData.weapon.Freeze.get(); break;
		case 9: TmpWeaponLevel = GameData.weapon.Timer.get(); break;
		case 10: TmpWeaponLevel = GameData.weapon.Electricity.get(); break;
		case 11: TmpWeaponLevel = GameData.weapon.Harpoon.get(); break;
		}
		
		// Level 10 or more counts as full. An unowned weapon (level 0) is unlocked only after a
		// gold check and a confirmation box whose OK calls UpgradeWeapon. A free unlock at 0 gold
		// always passes the check.
		if(TmpWeaponLevel>=10){
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("UpgradeFull"));
		}else if(TmpWeaponLevel<=0){
			if(GameData.user.Gold.get()<PriceGold.get()){
				Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughGold"));
			}else{
				Mng_MessageBox.instance.CreateMessageBox_ConsumeMoney(PriceGold.get(),0,Localization.instance.Get ("QPurchase"),this.gameObject,"UpgradeWeapon",0);			
			}
		}else if(PriceGold.get()>0){
			UpgradeWeapon();
		}else if(PriceMoney>0){
			string TmpMessage = string.Format(Localization.instance.Get ("QPurchaseWithMoney"),PriceMoney.ToString("N1"));
			Mng_MessageBox.instance.CreateMessageBox_OKCancel(TmpMessage,this.gameObject,"Show_BillingPopupUpgradeWeapon");
		}
	}
	
	
	private void Show_BillingPopupUpgradeWeapon(){
		CNBillingManager.instance.purchaseItem(itemCode, this.gameObject, "UpgradeWeapon", -1);
	}
	
	//무기 업그레이드
	private void UpgradeWeapon(){
		// The success sound plays first. GameData then applies the level change with the stored
		// prices before the screen is rebuilt, the gold and cash display is refreshed, and the
		// game is saved.
		FrequentFunction.PlayOneShotAudio("Audios/UI/UpgradeSuccess");
		
		GameData.UpgradeWeapon(SelectedItemIndex,PriceGold.get(),PriceCash.get());
		
		RenewContents();
		Renew_Quantities();
		
		Mng_MainUI.instance.RenewUI_GoldCash();
		GameData.SaveGameData();
	}
	
	
	/// <summary>
	/// Returns false and shows "NotEnoughGold" when the player's gold is below the price; an equal
	/// amount is enough.
	/// </summary>
	private bool IsEnoughGold(int TmpPrice){
		bool TmpIsEnough = true;
		if(GameData.user.Gold.get()<TmpPrice){
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughGold"));
			
			TmpIsEnough = false;
		}
		return TmpIsEnough;
	}
	
	/// <summary>
	/// Same rule as IsEnoughGold, applied to cash with the "NotEnoughCash" message.
	/// </summary>
	private bool IsEnoughCash(int TmpPrice){
		bool TmpIsEnough = true;
		if(GameData.user.Cash.get()<TmpPrice){
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughCash"));
			
			TmpIsEnough = false;
		}
		return TmpIsEnough;
	}
	
	
	/// <summary>
	/// Gives the current highlight a short scale punch over 0.25 seconds through iTween, and does
	/// nothing when no highlight exists.
	/// </summary>
	private void PunchBling(){
		if(Tmp_SelectedBling!=null){
			iTween.PunchScale(Tmp_SelectedBling.gameObject,new Vector3(1,1,1),0.25f);
		}
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Keeps at most one click sound alive. The old one is destroyed, and a new one is created from
	/// the Resources prefab only while effect audio is on.
	/// </summary>
	private void PlayAudio_Btn(){
		if(TmpOSAudio!=null){
			Destroy(TmpOSAudio.gameObject);
		}
		
		if(Setting.OnEffectAudio==true){
			TmpOSAudio = (OneShot_Audio)Instantiate(Resources.Load("Generals/OneShot_Audio",typeof(OneShot_Audio)));
			TmpOSAudio.Init("Audios/UI/ClickBtn0");
		}
	}
	
	
}
