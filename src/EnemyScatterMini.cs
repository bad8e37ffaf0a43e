/*
 * Travels along its spawn rotation's up vector, calling CheckOut each step.
 */
using UnityEngine;

public class EnemyScatterMini : SpecialEnemyParent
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
