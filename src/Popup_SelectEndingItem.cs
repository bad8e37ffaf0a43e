/*
 * Offers two end-of-run items, final flight and baton touch, during a five-second countdown. Init
 * links the GameManager, enables each button as the manager allows and labels the counts, and must
 * run first. Using an item triggers it, spends one from GameManager.items and closes the popup.
 * Closing after a use copies those counts into GameData.item. Closing without a use, including on
 * timeout, moves on to the paid revival offer.
 */
using UnityEngine;

public class Popup_SelectEndingItem : MonoBehaviour {
	public ItemInfo[] ItemInfos;

	private GameManager GM;
	private bool IsChanged;
	public SpriteText Lbl_TimeCounter;
	private int Count;
	private AudioSource EffectAudioSource;
	// Use this for initialization
	void Start () {
		Count = 5;
		InvokeRepeating("Timer", 1f, 1f);
	}
	public void Init ( GameManager TmpGM )
	{
		this.GM = TmpGM;

		this.RenewItemInfos ();
		this.RenewItemQuantities ();
	}
	void RenewItemInfos ()
	{
		if ( GM.IsAvailableFinalFlight () )
		{
			this.ItemInfos[0].ActivateUI ();
		}
		else
		{
			this.ItemInfos[0].DeactivateUI ();
		}

		if ( GM.IsAvailableBaton () )
		{
			this.ItemInfos[1].ActivateUI ();
		}
		else
		{
			this.ItemInfos[1].DeactivateUI ();
		}
	}
	/// <summary>
	/// A label shows "used" when the manager reports the item already used this run. Otherwise it
	/// shows xN for stock, or "empty".
	/// </summary>
	void RenewItemQuantities ()
	{
		string TmpText;

		if ( GM.IsUsedFinalFlight )
		{
			TmpText = Localization.instance.Get ( "UsedItem" );
		}
		else if ( GameManager.items.FinalFlight.get() > 0 )
		{
			TmpText = "x" + GameManager.items.FinalFlight.get ().ToString ();
		}
		else
		{
			TmpText = Localization.instance.Get ( "EmptyItem" );
		}
		this.ItemInfos[0].SetSpriteText ( TmpText );

		if ( GM.IsUsedBatonTouch )
		{
			TmpText = Localization.instance.Get ( "UsedItem" );
		}
		else if ( GameManager.items.Baton.get() > 0 )
		{
			TmpText = "x" + GameManager.items.Baton.get ().ToString ();
		}
		else
		{
			TmpText = Localization.instance.Get ( "EmptyItem" );
		}
		this.ItemInfos[1].SetSpriteText ( TmpText );
	}
	void Click_BtnItem0()
	{
		this.UseItem ( 0 );
	}
	void Click_BtnItem1()
	{
		this.UseItem ( 1 );
	}
	void UseItem ( int TmpIndex )
	{
		this.IsChanged = true;
		this.ItemInfos[TmpIndex].DeactivateUI ();		

		switch ( TmpIndex )
		{
		case 0:
			this.GM.Item_FinalFlight ();
			GameManager.items.FinalFlight.Add ( -1 );
			break;
		case 1:
			// Baton touch only opens its own selection popup here; the swap happens when that
			// popup closes.
			this.GM.CreatePopupBatonTouch ();
			GameManager.items.Baton.Add ( -1 );
			break;
		}

		this.ClosePopup ();
	}
	void Timer()
	{
		// Shows 5 down to 0 at one-second steps. The looping tick starts after 3 is shown, and the
		// popup closes after 0.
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
	void ClosePopup ()
	{
		if ( this.IsChanged )
		{
			GameData.item = GameManager.items;
		}
		else
		{
			this.GM.QRevivalWithCash ();
		}

		Destroy ( gameObject );
	}
}
