/*
 * Static helpers that build localization keys by appending a number or an enum name to a fixed
 * prefix, then look each key up through Localization.instance. Each getter covers one kind of game
 * content: characters, vehicles, pets, weapons, charms or items. Most use CombineKey with an
 * integer. The two weapon getters that take a WeaponType use the enum's name after an underscore.
 * Nothing is cached, so every call builds a new key string and runs a fresh lookup.
 */
using UnityEngine;
using System.Text;

public class Mng_Text : MonoBehaviour 
{
    /// <summary>
    /// Type 3 reads key "CharacterName3". The other character getters follow the same pattern with
    /// their own prefix.
    /// </summary>
    public static string GetCharacterName(int Type)
    {
        return Localization.instance.Get(CombineKey("CharacterName", Type));
    }
    public static string GetCharacterExplanation(int Type)
    {
        return Localization.instance.Get(CombineKey("CharacterExplanation", Type));
    }
    public static string GetCharacterProperties(int Type)
    {
        return Localization.instance.Get(CombineKey("CharacterProperties", Type));
    }
    public static string GetCharacterAbilityName(int Type)
    {
        return Localization.instance.Get(CombineKey("CharacterAbilityName", Type));
    }
    public static string GetCharacterAbilityProperties(int Type)
    {
        return Localization.instance.Get(CombineKey("CharacterAbilityProperties", Type));
    }

    public static string GetVehicleName(int Type)
    {
        return Localization.instance.Get(CombineKey("VehicleName", Type));
    }
    public static string GetVehicleExplanation(int Type)
    {
        return Localization.instance.Get(CombineKey("VehicleExplanation", Type));
    }
    public static string GetVehicleProperties(int Type)
    {
        return Localization.instance.Get(CombineKey("VehicleProperties", Type));
    }

    public static string GetPetName(int Type)
    {
        return Localization.instance.Get(CombineKey("PetName", Type));
    }

    /// <summary>
    /// The class number picks the key, so class 2 reads "PetClass2".
    /// </summary>
    public static string GetPetClass(int Class)
    {
        return Localization.instance.Get(CombineKey("PetClass", Class));
    }
    public static string GetPetProperties(int Properties)
    {
        return Localization.instance.Get(CombineKey("PetProperties", Properties));
    }
    public static string GetPetExplanation(int Type)
    {
        return Localization.instance.Get(CombineKey("PetExplanation", Type));
    }

    /// <summary>
    /// Uses the enum member's name, not its number, so a member named Sword would read
    /// "WeaponName_Sword".
    /// </summary>
    public static string GetWeaponName(WeaponType Type)
    {
        return Localization.instance.Get(CombineString("WeaponName_", Type.ToString()));
    }
    /// <summary>
    /// Unlike GetWeaponName, this takes a plain integer and adds no underscore, so 1 gives
    /// "WeaponClass1".
    /// </summary>
    public static string GetWeaponClass(int Class)
    {
        return Localization.instance.Get(CombineKey("WeaponClass", Class));
    }
    public static string GetWeaponSummary(WeaponType Type)
    {
        return Localization.instance.Get(CombineString("WeaponSummary_", Type.ToString()));        
    }
    public static string GetWeaponExplanation(int Type)
    {
        return Localization.instance.Get(CombineKey("WeaponExplanation", Type));
    }
    public static string GetWeaponProperties(int Type)
    {
        return Localization.instance.Get(CombineKey("WeaponProperties", Type));
    }

    public static string GetCharmName(int Type)
    {
        return Localization.instance.Get(CombineKey("CharmName", Type));
    }
    public static string GetCharmClass(int Class)
    {
        return Localization.instance.Get(CombineKey("CharmClass", Class));
    }
    public static string GetCharmProperties(int Type)
    {
        return Localization.instance.Get(CombineKey("CharmProperties", Type));
    }
    public static string GetCharmExplanation(int Type)
    {
        return Localization.instance.Get(CombineKey("CharmExplanation", Type));
    }

	/// <summary>
	/// Passes the key through unchanged, for text that has no numbered prefix.
	/// </summary>
	public static string GetGeneralName(string key)
	{
		return Localization.instance.Get(key);
	}

	public static string GetItemName(int Type)
	{
		return Localization.instance.Get(CombineKey("ItemName", Type));
	}

	public static string GetItemExplanation(int Type)
	{
		return Localization.instance.Get(CombineKey("ItemExplanation", Type));
	}



    /// <summary>
    /// Joins the prefix and number directly with no separator, so ("ItemName", 12) gives
    /// "ItemName12".
    /// </summary>
    private static string CombineKey(string key, int Index)
    {
        StringBuilder strBuilder = new StringBuilder();
        return strBuilder.AppendFormat("{0}{1}", key, Index.ToString()).ToString();
    }

    /// <summary>
    /// Public so other code can build keys the same way. ("WeaponName_", "Bow") gives
    /// "WeaponName_Bow".
    /// </summary>
    public static string CombineString(string A, string B)
    {
        StringBuilder strBuilder = new StringBuilder();
        return strBuilder.AppendFormat("{0}{1}", A, B).ToString();
    }

    /// <summary>
    /// The same as the two-part overload, with a third piece joined on the end and no separators.
    /// </summary>
    public static string CombineString(string A, string B, string C)
    {
        StringBuilder strBuilder = new StringBuilder();
        return strBuilder.AppendFormat("{0}{1}{2}", A, B, C).ToString();
    }
}
