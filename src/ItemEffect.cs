/*
 * Plays a pickup banner. Start removes any other banner, places this one in the upper or lower
 * quarter of the screen on the side away from the player, and starts opening the background.
 * FixedUpdate grows the background to full height, then slides the item and text in from opposite
 * edges. After 0.6 s a sound plays and the light fades in. A second later everything fades out,
 * and the object is destroyed once the fade time has passed.
 */
using UnityEngine;

public class ItemEffect: MonoBehaviour
{
	public PackedSprite PS_BG;
	public PackedSprite PS_Item;
	public SpriteText Lbl_Text;
	public PackedSprite PS_Light;
	public float FadeInOutTime;
	
	bool Animation_BG;
	
	void SetPos(Vector3 Anchor)
	{
		Vector3 TmpPos;
		// Anchor fractions map to centred pixels: x 0.5 gives 0, and y 0.75 on an 800 px tall
		// screen gives 200.
		TmpPos.x = (Anchor.x - 0.5f) * Screen.width;
		TmpPos.y = (Anchor.y - 0.5f) * Screen.height;
		TmpPos.z = Anchor.z;
		
		transform.position = TmpPos;
	}

	void Start()
	{
		ItemEffect[] TmpIeArray = FindObjectsOfType(typeof(ItemEffect)) as ItemEffect[];
		
		if (TmpIeArray != null) {
			for (int i = 0; i < TmpIeArray.Length; i++) {
				if (TmpIeArray[i] != this) {
					Destroy(TmpIeArray[i].gameObject);
				}
			}
		}
		
		// A player at or below the camera's centre puts the banner at three quarters of the screen
		// height.
		if (Player.TfMy.position.y <= CameraController.instance.transform.position.y) {
			SetPos(new Vector3(0.5f, 0.75f, 100f));
		} else {
			SetPos(new Vector3(0.5f, 0.25f, 100f));
		}
		
		PS_Light.Color = new Color(255f, 255f, 255f, 0f);
		
		Animation_BG = false;
		
		PS_Item.transform.position = new Vector3(Screen.width * -0.5f, PS_Item.transform.position.y, -2f);
		Lbl_Text.transform.position = new Vector3(Screen.width * 0.5f, Lbl_Text.transform.position.y, -2f);
		
		StartAnimationBG();
	}
	
	void StartAnimationBG()
	{
		PS_BG.transform.localScale = new Vector3(1f, 0f, 1f);
		Animation_BG = true;
	}
	
	void StartAnimationItem()
	{
		Move(PS_Item.transform, 0.35f);
	}
	
	void StartAnimationText()
	{
		Move(Lbl_Text.transform, 0.45f);
	}
	
	void Bling()
	{
		FrequentFunction.PlayOneShotAudio("Audios/Play/Effects/ItemEffect");
		RenderingEffect.instance.FadeIn(PS_Light, FadeInOutTime);
		Invoke("HideAll", 1f);
	}
	
	void HideAll()
	{
		RenderingEffect.instance.FadeOut(PS_BG, FadeInOutTime);
		RenderingEffect.instance.FadeOut(PS_Item, FadeInOutTime);
		RenderingEffect.instance.FadeOut(Lbl_Text, FadeInOutTime);
		RenderingEffect.instance.FadeOut(PS_Light, FadeInOutTime);
		Destroy(gameObject, FadeInOutTime);
	}
	
	void Move(Transform TmpTf, float Dest_XPos)
	{
		Vector3[] TmpVecArray = new Vector3[2];
		
		TmpVecArray[0] = TmpTf.position;
		TmpVecArray[1].x = (Dest_XPos - 0.5f) * Screen.width; TmpVecArray[1].y = TmpTf.position.y; TmpVecArray[1].z = TmpTf.position.z;
		
		iTween.MoveTo(TmpTf.gameObject, iTween.Hash("path", TmpVecArray, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false));
	}
	
	void FixedUpdate()
	{
		if (Animation_BG) {
			// At 7.5 per second, the background grows from 0 to full height in about 0.13 s.
			PS_BG.transform.localScale = new Vector3(1f, PS_BG.transform.localScale.y + Time.deltaTime * 7.5f, 1f);
			
			if (PS_BG.transform.localScale.y >= 1f) {
				Animation_BG = false;
				PS_BG.transform.localScale = Vector3.one;
				StartAnimationItem();
				StartAnimationText();
				Invoke("Bling", 0.6f);
			}
		}
	}
}
