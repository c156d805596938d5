/*
 * On Awake, instantiates the current island's prefab as a child of this object and keeps the
 * prefab's name.
 */
using UnityEngine;

namespace CIG
{
	public class IslandContainer : MonoBehaviour
	{
		private void Awake()
		{
			var island = CIGIslandsManager.Instance.CurrentIsland;

			var prefab = IslandsAssetCollection.Instance.GetAsset(island).ReadOnlyPrefab;

			var instance = Instantiate(prefab, transform);
			instance.name = prefab.name;
		}
	}
}
