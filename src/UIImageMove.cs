/*
 * Moves a RectTransform between its starting anchored position and offPos as a swipe drags, shaped
 * by animCurve, and eases it back once the drag ends. It listens to UISwipe itself unless
 * bUseGroup is set; in that case a group caller drives Drag, DragBegin and the delayed
 * DragEnd(int).
 */
using UnityEngine;

public class UIImageMove : MonoBehaviour 
{
	RectTransform myRect;
	Vector2 onPos;
	public Vector2 offPos;

	public float returnSpeed;
	float fTimer;
	public bool bOff;

	public bool bUseGroup;

	public AnimationCurve animCurve;

	// Use this for initialization
	void Start () 
	{
		myRect = GetComponent<RectTransform>();
		onPos = myRect.anchoredPosition;

		if(!bUseGroup)
		{
			UISwipe.UIS.dOnDrag += Drag;
			UISwipe.UIS.dOnDragBegin += DragBegin;
			UISwipe.UIS.dOnDragEnd += DragEnd;
		}
	}

	public void DragBegin()
	{
		bOff = false;
	}

	public void DragEnd()
	{
		bOff = true;
		fTimer = 0;
	}
	public void DragEnd(int index)
	{

		// The delay is 0.025 s per index step, so index 4 starts its return after 0.1 s.
		Invoke("TurnOff", index * 0.025f);

	}

	void TurnOff()
	{
		bOff = true;
		fTimer = 0;
	}

	public void Drag(float dragDist, DirectionType dir)
	{
		myRect.anchoredPosition = Vector2.Lerp(onPos, offPos, animCurve.Evaluate(dragDist));
	}

	void FixedUpdate()
	{
		if(bOff)
		{
			fTimer += Time.deltaTime * returnSpeed;

			myRect.anchoredPosition = Vector2.Lerp(myRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));

			if(fTimer >= 1.0f)
			{
				myRect.anchoredPosition = onPos;
				bOff = false;
			}
		}
	}
}
