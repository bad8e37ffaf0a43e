/*
 * Subclass of EnemiesParents that adds no members of its own.
 */
using UnityEngine;

public class MissileSniperCore : EnemiesParents
{

}
