using UnityEngine;

/// <summary>
/// Base of the player and the enemies: life, damage taken and jumps.
/// </summary>
public abstract class Char : MonoBehaviour
{
		public int _life;

		/// <summary>
		/// Takes the damage.
		/// </summary>
		public abstract void takeDamage (int damage);

		public abstract void addJump (float add);
}
