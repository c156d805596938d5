/*
 * Fills an overlay with one view per surface type entry. Each view is a copy of the prefab placed
 * under the parent transform and given that entry's surface type and percentage.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CIG
{
	public class IslandInfoOverlay : Overlay
    {
        [SerializeField]
        private SurfaceTypeInfoView _surfaceTypeInfoViewPrefab;

        [SerializeField]
        private RectTransform _surfaceTypeInfoParent;

        public void Initialize(List<SurfaceTypeInfo> surfaceTypeInfo)
        {
            // Views are only ever added here and nothing is cleared first, so a second call adds a
            // second set; an empty list adds none.
            for (int i = 0, c = surfaceTypeInfo.Count; i < c; i++)
            {
                SurfaceTypeInfo info = surfaceTypeInfo[i];

                SurfaceTypeInfoView view = Instantiate(_surfaceTypeInfoViewPrefab, _surfaceTypeInfoParent);
                view.Initialize(info.SurfaceType, info.Percentage);
            }
        }
    }
}
