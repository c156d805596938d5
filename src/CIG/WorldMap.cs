using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The map of the player's islands.
	/// </summary>
	public class WorldMap : MonoBehaviour
	{
	}
}
