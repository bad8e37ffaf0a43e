/*
 * Runs the tutorial as six numbered stages. Each ShowTutorial call hides every hint, shows the
 * stage for TutoIndex and then advances the index. Most stages schedule the next call with Invoke,
 * while the weapon stage waits in CheckWeapon until no weapon icons remain. Start only hides the
 * hints. The last stage, or Click_BtnSkip, marks the tutorial as done in PlayerPrefs and loads the
 * play scene.
 */
using UnityEngine;
using System.Collections;

public class Mng_Tutorial : MonoBehaviour
{
	int TutoIndex = 0;

	public SpriteText Lbl_Tutorial;
	public GameObject PS_PointCircle;
	public GameObject PS_Hand;
	public GameObject PS_Enemy;

	void Start()
	{
		HideAll();
	}
	void HideAll()
	{
		Lbl_Tutorial.Text = string.Empty;
		PS_PointCircle.SetActive(false);
		PS_Hand.SetActive(false);
		PS_Enemy.SetActive(false);
	}

	public void ShowTutorial()
	{
		// Stages 1, 3 and 4 use TmpGameManager without a null check and need a GameManager in the
		// scene.
		GameManager TmpGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;

		HideAll();
		switch(TutoIndex)
		{
			case 0:
				PS_PointCircle.transform.position = Player.TfMy.position + new Vector3(0, 0, -5);
				PS_PointCircle.SetActive(true);
				Lbl_Tutorial.Text = Localization.instance.Get("Tutorial0");
				
				Invoke("ShowTutorial", 3);
				break;
			case 1:
				TmpGameManager.SetActiveOfController(true);
				PS_Hand.SetActive(true);
				Lbl_Tutorial.Text = Localization.instance.Get("Tutorial1");
				
				Invoke("ShowTutorial", 5);
				break;
			case 2:
				// Without a Spawner_Weapons in the scene, no next call is scheduled, so later
				// stages do not run on their own.
				Spawner_Weapons TmpSpawner = FindObjectOfType(typeof(Spawner_Weapons)) as Spawner_Weapons;
				if(TmpSpawner != null)
				{
					Spawner_Weapons.weapon = new Weapon();
					Spawner_Weapons.weapon.Tornado.set(0);
					
					Vector3 TmpVec3 = Vector3.zero;
					// Random background points are drawn until one lies more than 200 × ScreenRate
					// from the player, for example beyond 300 units at ScreenRate 1.5.
					while(true)
					{
						TmpVec3 = Mng_BG.GetRandomPosInBackGround(0.7f);
						if(Vector3.Distance(Player.TfMy.position, TmpVec3) > 200 * AManager.instance.ScreenRate)
							break;
					}
					
					TmpSpawner.SpawnWeapon(false, TmpVec3);
					PS_PointCircle.transform.position = TmpVec3 + new Vector3(0, 0, -5);
					PS_PointCircle.SetActive(true);
					Lbl_Tutorial.Text = Localization.instance.Get("Tutorial2");
					
					StartCoroutine(CheckWeapon());
				}
				break;
			case 3:
				TmpGameManager.SetActiveOfController(false);
				
				Vector3 TmpCamPos = Camera.main.transform.position;
				TmpCamPos.z = -10;
				// The enemy takes the camera's x and y at depth -10, and the circle is drawn 5
				// units nearer, at -15.
				PS_Enemy.transform.position = TmpCamPos;
				PS_Enemy.SetActive(true);
				
				PS_PointCircle.transform.position = PS_Enemy.transform.position + new Vector3(0, 0, -5);
				PS_PointCircle.SetActive(true);
				Lbl_Tutorial.Text = Localization.instance.Get("Tutorial3");
				
				Invoke("ShowTutorial", 3);
				break;
			case 4:
				TmpGameManager.SetActiveOfController(true);
				Lbl_Tutorial.Text = Localization.instance.Get("Tutorial4");
				
				Invoke("ShowTutorial", 3);
				break;
			case 5:
				FinishTutorial();
				break;
		}
		
		// The index advances after the switch, so a call scheduled above with Invoke already sees
		// the next stage.
		TutoIndex++;
	}
	
	System.Collections.IEnumerator CheckWeapon()
	{
		while(true)
		{
			// Checks once per physics step. After the last icon is taken, it clears the hints and
			// waits three seconds before showing the next stage.
			if(Spawner_Weapons.CountOfWeaponIcons <= 0)
			{
				HideAll();
				yield return new WaitForSeconds(3.0f);
				ShowTutorial();
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	void FinishTutorial()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Application.LoadLevel("3_Play");
	}	
	
	void FixedUpdate()
	{
		if(PS_PointCircle.gameObject.activeInHierarchy)
			PS_PointCircle.transform.Rotate(Vector3.forward * Time.deltaTime * -100);
	}
	
	void Click_BtnSkip()
	{
		FinishTutorial();


	}
}
