/*
 * Lists the pack kinds, with None, value four, meaning no pack.
 */
using UnityEngine;

public enum Pack
{
	Starter,
	Fun,
	Team,
	Level,
	None
}
