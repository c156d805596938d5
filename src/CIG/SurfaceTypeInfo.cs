using System;
using UnityEngine;

namespace CIG
{
	public enum SurfaceType
	{
	}

	/// <summary>
	/// The share of an island's surface that is of one type.
	/// </summary>
	[Serializable]
	public class SurfaceTypeInfo
	{
		[SerializeField] private SurfaceType _surfaceType;
		[SerializeField] private float _percentage;

		public SurfaceType SurfaceType => _surfaceType;
		public float Percentage => _percentage;
	}
}
