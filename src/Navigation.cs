/*
 * Keeps an arrow on a 150-unit circle around the player, pointing at a target, and hides it once
 * the player is within 150 units of that target. SetTarget must be called first, because it caches
 * the transform and picks the animation. The arrow destroys itself when the target is gone.
 */
using UnityEngine;


public class Navigation : MonoBehaviour
{
	public PackedSprite PS_Navigation;

	Transform TfMy;
	Transform Tf_Target;
	Vector3 TmpVec3;
	public void SetTarget(Transform TmpTarget, int WeaponType)
	{
		TfMy = transform;
		Tf_Target = TmpTarget;
		
		PS_Navigation.PlayAnim(WeaponType);
	}
	void FixedUpdate()
	{
		if(Tf_Target != null)
		{
			if(Vector3.Distance(Player.TfMy.position, Tf_Target.position) > 150)
			{
				if(PS_Navigation.IsHidden() == true)
				{
					PS_Navigation.Hide(false);
					
					// Each time the arrow reappears it doubles its scale, then shrinks back to 1
					// over half a second.
					TfMy.localScale *= 2;
					
					iTween.ScaleTo(gameObject,
					iTween.Hash("scale", Vector3.one,
						"time", 0.5f,
						"easeType", "linear"));
				}

				TmpVec3 = Player.TfMy.position + (Tf_Target.position - Player.TfMy.position).normalized * 150;
				TmpVec3.z = -5;
				TfMy.position = TmpVec3;

				FrequentFunction.LookAtTarget(TfMy, Tf_Target.position);
			}
			else
			{
				if(PS_Navigation.IsHidden() == false)
					PS_Navigation.Hide(true);
			}
		}
		else
		{
			Die();
		}
	}
	void Die()
	{
		Destroy(gameObject);
	}
}
