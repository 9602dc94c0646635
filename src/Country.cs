/*
 * Lists nine countries, numbered from zero in their declared order.
 */
using UnityEngine;

public enum Country
{
	USA,
	Australia,
	Canada,
	Denmark,
	France,
	Germany,
	Mexico,
	Netherlands,
	UK
}
