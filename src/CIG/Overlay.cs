using UnityEngine;

namespace CIG
{
	/// <summary>
	/// A view shown over the world, such as an island's buttons or info.
	/// </summary>
	public class Overlay : MonoBehaviour
	{
	}
}
