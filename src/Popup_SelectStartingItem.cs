/*
 * Lets the player use each of three start-of-run items (book, moving speed, small) at most once
 * before play begins. Init must come before Start: it builds the used flags, marks the random
 * item's slot as used, links the GameManager and fills the buttons. Start closes at once when
 * nothing is usable, otherwise it runs a five-second countdown. Each use triggers the effect,
 * takes one from GameManager.items and refreshes the buttons. Closing copies the counts to
 * GameData.item if anything was used, then always calls GM.Ready.
 */
using UnityEngine;

public class Popup_SelectStartingItem : MonoBehaviour {
	public ItemInfo[] ItemInfos;
	/// <summary>
	/// One flag per ItemInfos slot. A set flag disables the slot and labels it "used" whatever the
	/// stock.
	/// </summary>
	private bool[] IsUsedItem;

	private GameManager GM;
	private bool IsChanged;
	public SpriteText Lbl_TimeCounter;
	private int Count;
	private AudioSource EffectAudioSource;
	// Use this for initialization
	void Start () {
		if ( this.CheckAllItemAreUsed () )
		{
			this.ClosePopup ();
		}
		else
		{
			Count = 5;
			InvokeRepeating("Timer", 1f, 1f);
		}
	}
	public void Init ( GameManager TmpGM, int TmpRandomItemIndex )
	{
		this.IsUsedItem = new bool[this.ItemInfos.Length];
		// An index outside the array, such as -1, leaves every slot free.
		if ( TmpRandomItemIndex >= 0 && TmpRandomItemIndex < this.IsUsedItem.Length ) this.IsUsedItem[TmpRandomItemIndex] = true;

		this.GM = TmpGM;

		this.RenewItemInfos ();
		this.RenewItemQuantities ();
	}
	void RenewItemInfos ()
	{
		// A slot is enabled only with stock above 0 and no use yet in this popup.
		if ( GameManager.items.Book.get() > 0 && !this.IsUsedItem[0] )
		{
			this.ItemInfos[0].ActivateUI ();
		}
		else
		{
			this.ItemInfos[0].DeactivateUI ();
		}

		if ( GameManager.items.MovingSpeed.get() > 0 && !this.IsUsedItem[1] )
		{
			this.ItemInfos[1].ActivateUI ();
		}
		else
		{
			this.ItemInfos[1].DeactivateUI ();
		}

		if ( GameManager.items.Small.get() > 0 && !this.IsUsedItem[2] )
		{
			this.ItemInfos[2].ActivateUI ();
		}
		else
		{
			this.ItemInfos[2].DeactivateUI ();
		}
	}
	void RenewItemQuantities ()
	{
		string TmpText;

		if ( this.IsUsedItem[0] )
		{
			TmpText = Localization.instance.Get ( "UsedItem" );
		}
		else if ( GameManager.items.Book.get() > 0 )
		{
			TmpText = "x" + GameManager.items.Book.get ().ToString ();
		}
		else
		{
			TmpText = Localization.instance.Get ( "EmptyItem" );
		}
		this.ItemInfos[0].SetSpriteText ( TmpText );

		if ( this.IsUsedItem[1] )
		{
			TmpText = Localization.instance.Get ( "UsedItem" );
		}
		else if ( GameManager.items.MovingSpeed.get() > 0 )
		{
			TmpText = "x" + GameManager.items.MovingSpeed.get ().ToString ();
		}
		else
		{
			TmpText = Localization.instance.Get ( "EmptyItem" );
		}
		this.ItemInfos[1].SetSpriteText ( TmpText );

		if ( this.IsUsedItem[2] )
		{
			TmpText = Localization.instance.Get ( "UsedItem" );
		}
		else if ( GameManager.items.Small.get() > 0 )
		{
			TmpText = "x" + GameManager.items.Small.get ().ToString ();
		}
		else
		{
			TmpText = Localization.instance.Get ( "EmptyItem" );
		}
		this.ItemInfos[2].SetSpriteText ( TmpText );
	}
	void Click_BtnItem0()
	{
		this.UseItem ( 0 );
	}
	void Click_BtnItem1()
	{
		this.UseItem ( 1 );
	}
	void Click_BtnItem2()
	{
		this.UseItem ( 2 );
	}
	void UseItem ( int TmpIndex )
	{
		this.IsChanged = true;
		this.IsUsedItem[TmpIndex] = true;

		switch ( TmpIndex )
		{
		case 0:
			this.GM.Item_Book ();
			GameManager.items.Book.Add ( -1 );
			break;
		case 1:
			this.GM.Item_MovingSpeed ();
			GameManager.items.MovingSpeed.Add ( -1 );
			break;
		case 2:
			this.GM.Item_Small ();
			GameManager.items.Small.Add ( -1 );
			break;
		}

		this.RenewItemInfos ();
		this.RenewItemQuantities ();

		// Closes as soon as the last usable item is taken, before the countdown ends.
		if ( this.CheckAllItemAreUsed () ) this.ClosePopup ();
	}
	void Timer()
	{
		Lbl_TimeCounter.Text = Count.ToString();
		--Count;

		if ( Count == 2 )
		{
			EffectAudioSource = gameObject.AddComponent( "AudioSource" ) as AudioSource;
			EffectAudioSource.clip = (AudioClip)Resources.Load( "Audios/Play/Effects/Timer", typeof( AudioClip ) );
			EffectAudioSource.panLevel = 0f;
			EffectAudioSource.loop = true;
			EffectAudioSource.volume = 1f;
			EffectAudioSource.pitch = 1.5f;
			EffectAudioSource.playOnAwake = false;

			if ( Setting.OnEffectAudio) EffectAudioSource.Play ();
		}
		if ( Count == -1 )
		{
			this.CancelInvoke ( "Timer" );

			this.ClosePopup ();
		}
	}
	/// <summary>
	/// Returns true when every slot is used or out of stock. With no stock of all three it is true
	/// at Start, so the popup closes without a countdown.
	/// </summary>
	bool CheckAllItemAreUsed ()
	{
		bool OnAllUsed = true;

		if ( !this.IsUsedItem[0] && GameManager.items.Book.get() > 0 ) OnAllUsed = false;
		if ( !this.IsUsedItem[1] && GameManager.items.MovingSpeed.get() > 0 ) OnAllUsed = false;
		if ( !this.IsUsedItem[2] && GameManager.items.Small.get() > 0 ) OnAllUsed = false;

		return OnAllUsed;
	}
	void ClosePopup ()
	{
		if ( this.IsChanged )
		{
			GameData.item = GameManager.items;
		}

		// Ready runs on every close path: a use, a timeout, or the immediate close from Start.
		this.GM.Ready ();

		Destroy ( gameObject );
	}
}
