/*
 * Lists the badge kinds, with None ending the list as the no-badge value.
 */
using UnityEngine;

public enum BadgeType
{
	Collection, 
	Wishlist, 
	Scan, 
	WatchVideo, 
	FanOfSeries, 
	PushNotification, 
	Share,
	ViewPack, 
	Complete,
	None, 
}
