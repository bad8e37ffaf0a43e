/*
 * Flies straight along its spawn up vector, calling CheckOut each step.
 */
using UnityEngine;

public class Enemy007Mini : SpecialEnemyParent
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
