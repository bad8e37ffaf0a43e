/*
 * Sets up one of two pet slots and makes it follow the player. Init checks the saved pet name for
 * the slot (slot 0 when IsDefault, else slot 1) and removes the object if that name is empty.
 * CreatePet looks the pet up, spawns its prefab as a child and stores its ability value in the
 * field chosen by ability type. An unknown pet clears the slot's saved name and removes the
 * object. Each physics step, a pet at least Distance from the player turns toward it and moves
 * forward.
 */
using UnityEngine;

public class Controller_Pet: MonoBehaviour
{
	public Transform Tf_Target;
	public bool IsDefault;
	public float Distance;
	public float Speed;
	
	private Transform TfMy;
	private Vector3 relative;
	private float angle;

	public float Ability_R;
	public float Ability_A;
	public float Ability_C;
	public float Ability_F;
	public float Ability_M;

	void Awake()
	{
		TfMy = transform;
	}
	
	public void Init()
	{
		if (IsDefault) {
			if (!string.IsNullOrEmpty(GameData.SelectedPet0)) {
				CreatePet();
			} else {
				Destroy(gameObject);
			}
		} else {
			if (!string.IsNullOrEmpty(GameData.SelectedPet1)) {
				CreatePet();
			} else {
				Destroy(gameObject);
			}
		}
	}
	
	void CreatePet()
	{
		int TmpPetIndex = -1;
		
		if (IsDefault) {
			TmpPetIndex = GameData.GetIndexOfPet(GameData.SelectedPet0);
		} else {
			TmpPetIndex = GameData.GetIndexOfPet(GameData.SelectedPet1);
		}
		
		if (TmpPetIndex >= 0) {
			Pet TmpPet = GameData.pets[TmpPetIndex];
			
			GameObject TmpGo = (GameObject)Instantiate(Resources.Load("Prefabs/Play/Pets/Pet" + TmpPet.Type.get(), typeof(GameObject)), transform.position, transform.rotation);
			
			TmpGo.transform.parent = transform;
			TmpGo.transform.localPosition = Vector3.zero;
			
			int TmpAbilityType = GameData.GetPetAbilityType(TmpPet.Type.get());
			float TmpAbility = GameData.GetPetAbilities(TmpAbilityType, TmpPet.Class.get(), TmpPet.Level.get());
			
			// Only the field matching the ability type (0 to 4) is written; the other four keep
			// their inspector values.
			switch (TmpAbilityType) {
			case 0: Ability_R = TmpAbility; break;
			case 1: Ability_A = TmpAbility; break;
			case 2: Ability_C = TmpAbility; break;
			case 3: Ability_F = TmpAbility; break;
			case 4: Ability_M = TmpAbility; break;
			}
		} else {
			if (IsDefault) {
				GameData.SelectedPet0 = string.Empty;
			} else {
				GameData.SelectedPet1 = string.Empty;
			}
		
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate()
	{
		if (Vector3.Distance(TfMy.position, Player.TfMy.position) >= Distance) {
			FollowPlayer();
		}
	}
	
	void FollowPlayer()
	{
		FrequentFunction.LookAtTarget(TfMy, Player.TfMy.position);
		transform.Translate(transform.up * Speed * Time.deltaTime, Space.World);
	}
}
