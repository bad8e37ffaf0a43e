/*
 * Travels along the up vector of its spawn rotation, calling CheckOut each step.
 */
using UnityEngine;

public class EnemyBombMini : SpecialEnemyParent
{
    void Start()
    {
        InitDefaultVariables();
        Direction = TfMy.up;
    }

    void FixedUpdate()
    {
        MoveToDirection();
        CheckOut();
    }
}
