using UnityEngine;

public class Common
{
		/// <summary>
		/// True when the two points are the same to within the given distance.
		/// </summary>
		public static bool equalsPointion (Vector3 a, Vector3 b, float within)
		{
				return Vector3.Distance (a, b) <= within;
		}
}
