/*
 * Exposes one shared AnimationCurve through the static UIMC, which is set in Awake.
 */
using UnityEngine;

public class UIMoveCurve : MonoBehaviour 
{
	public static UIMoveCurve UIMC;

	public AnimationCurve animCurve;

	void Awake()
	{
		UIMC = this;
	}
}
