/*
 * Four directions, Up through Right, with integer values zero to three.
 */
using UnityEngine;

public enum DirectionType
{
	Up,
	Down,
	Left,
	Right
}
