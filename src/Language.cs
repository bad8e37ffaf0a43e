/*
 * Selectable languages; Korean is the enum's default value 0.
 */
using UnityEngine;

public enum Language
{
	Korean,
	English	
}
