using UnityEngine;
using System.Globalization;

/// <summary>
/// Tells whether the device is set to the UK, so VideoManager can give the UK video links.
/// </summary>
public class LocationManager : MonoBehaviour
{
	public static bool bInUk = false;

	void Awake()
	{
		bInUk = RegionInfo.CurrentRegion.TwoLetterISORegionName == "GB";
	}
}
