/*
 * Shows a character-swap popup with one button per character type, enabling only owned types other
 * than the current one. Init sets the manager, the excluded type and the "nothing chosen" marker,
 * and must run first. A five-step countdown closes the popup if no button is pressed. ClosePopup
 * passes the chosen type to the GameManager, or a random offered one if none was chosen, then
 * destroys itself.
 */
using UnityEngine;

public class Popup_BatonTouch : MonoBehaviour {
	public ItemInfo[] ItemInfos;

	private GameManager GM;
	private int DefaultCharacterType;

	private int SelectedCharacterIndex;

	private int Count;
	public SpriteText Lbl_TimeCounter;
	private AudioSource EffectAudioSource;
	// Use this for initialization
	void Start () {
		Count = 5;
		InvokeRepeating("Timer", 1f, 1f);
	}
	public void Init ( GameManager TmpGM, int TmpDefaultCharacterType )
	{
		this.GM = TmpGM;
		this.DefaultCharacterType = TmpDefaultCharacterType;

		// -1 means no button was pressed, which ClosePopup treats as the cue to pick at random.
		this.SelectedCharacterIndex = -1;

		this.RenewItemInfos ();
	}
	/// <summary>
	/// Slot i of ItemInfos stands for character type i. A slot stays off for the default type or
	/// when no owned character has that type. A found type-0 character counts as 100, so it stays
	/// on whatever its stored count.
	/// </summary>
	void RenewItemInfos ()
	{
		int TmpCount;
		for ( int i = 0; i < this.ItemInfos.Length; ++i )
		{
			TmpCount = 0;

			if ( i != this.DefaultCharacterType )
			{
				for ( int j = 0; j < GameData.characters.Count; ++j )
				{
					if ( i == GameData.characters[j].Type.get() )
					{
						TmpCount = GameData.characters[j].Count.get();
						if ( GameData.characters[j].Type.get() == 0 ) TmpCount = 100;
						break;
					}
				}
			}

			if ( TmpCount > 0 )
			{
				this.ItemInfos[i].ActivateUI();
			}
			else
			{
				this.ItemInfos[i].DeactivateUI();
			}
		}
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
	void UseItem ( int TmpType )
	{
		// Stores an index into GameData.characters, not a type; ClosePopup reads the type back
		// from that entry.
		this.SelectedCharacterIndex = GameData.GetIndexOfCharacter ( TmpType );

		this.ClosePopup ();
	}
	void Timer()
	{
		Lbl_TimeCounter.Text = Count.ToString();
		// The label shows 5, 4, 3, 2, 1, 0 at one-second steps, and the looping tick starts after
		// 3 is shown. After 0, Count reaches -1 and the popup closes.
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
		if ( this.SelectedCharacterIndex == -1 )
		{
			// Retries until a character its buttons offer is drawn: not the current one, and with a
			// count above 0 or of type 0.
			while ( true )
			{
				this.SelectedCharacterIndex = Random.Range ( 0, GameData.characters.Count );
				if ( this.ItemInfos[GameData.characters[this.SelectedCharacterIndex].Type.get()].IsAvailable() ) break;
			}
		}
		this.GM.BatonTouch ( GameData.characters[this.SelectedCharacterIndex].Type.get() );

		Destroy ( gameObject );
	}
}
