using UnityEngine;

/// <summary>
/// Base of the enemies: they pursue the player until they die.
/// </summary>
public abstract class Enemy : Char
{
		public ModeEnemy _mode = ModeEnemy.pursuit;
}
