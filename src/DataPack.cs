/*
 * Declares an empty class, with no fields or methods at all.
 */
using UnityEngine;

public class DataPack
{
}
