/*
 * Shows a floating damage label. Init sets its text, its screen-scaled size and a random rise
 * speed of 10 to 15. The label rises 10 units, then widens and flattens until it destroys itself.
 */
using UnityEngine;

public class DamageEffect: MonoBehaviour
{
	private float YAxisEnd;
	private float Speed;
	public SpriteText Lbl_Damage;
	
	public void Init(string TmpStr)
	{
		transform.localScale *= AManager.instance.ScreenRate;
		YAxisEnd = transform.position.y + 10f;
		Speed = Random.Range(10f, 15f);
		Lbl_Damage.Text = TmpStr;
	}
	
	void FixedUpdate()
	{
		if (Speed > 0f) {
			transform.Translate(0, Time.deltaTime * Speed, 0);
			
			if (transform.position.y > YAxisEnd) {
				Speed = -1f;
			}
		} else {
			transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 3f, transform.localScale.y - Time.deltaTime * 6f, 1f);
			
			if (transform.localScale.y < 0.1f) {
				Destroy(gameObject);
			}
		}
	}
}
