/*
 * Lists six languages, with values zero through five in declared order.
 */
using UnityEngine;

public enum Language
{
	English,
	Spanish,
	Danish,
	Dutch,
	French,
	German
}
