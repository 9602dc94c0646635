/*
 * Turns horizontal pointer drags on this UI element into swipe events, published through the
 * static UIS and its delegates. A drag begin resets the distance and notifies dOnDragBegin. Each
 * drag reports the distance as a fraction of pageTurnDist, capped at 1, together with the
 * direction. A drag end past pageTurnDist fires dOnPageTurn and steps PackNavigation before
 * calling dOnDragEnd.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UISwipe : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

	public DirectionType currentDirection;

	public static UISwipe UIS;

	public delegate void DOnDrag();
	public DOnDrag dOnDragBegin;
	public DOnDrag dOnDragEnd;

	public delegate void DOnPageTurn(DirectionType dir);
	public DOnPageTurn dOnPageTurn;

	public delegate void DOnDragPage(float percent, DirectionType dir);
	public DOnDragPage dOnDrag;

	public float dragDist;
	public float pageTurnDist;
	float dragStartX;

	protected override void Awake()
	{
		base.Awake();

		UIS = this;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		dragDist = 0;

		dragStartX = eventData.position.x;

		if(dOnDragBegin != null)
			dOnDragBegin();

	}

	public void OnDrag(PointerEventData eventData)
	{
		// When the pointer is exactly at the start x, the previous direction is kept.
		if(eventData.position.x > dragStartX)
			currentDirection = DirectionType.Right;
		if(eventData.position.x < dragStartX)
			currentDirection = DirectionType.Left;

		dragDist = Mathf.Abs(eventData.position.x - dragStartX);
		// For example, 150 px with pageTurnDist 300 gives 0.5, and 450 px is capped to 1.
		float fDist = dragDist / pageTurnDist;
		if(fDist >= 1.0f)
			fDist = 1.0f;

		if(dOnDrag != null)
			dOnDrag(fDist, currentDirection);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if(dragDist > pageTurnDist)
		{
			if(dOnPageTurn != null)
				dOnPageTurn(currentDirection);

			int nDir = 0;
			switch(currentDirection)
			{
			case DirectionType.Left:
				// Left passes +1 and Right passes -1 to SetCurrentPackByArrows.
				nDir = 1;
				break;
			case DirectionType.Right:
				nDir = -1;
				break;
			}

			PackNavigation.PN.SetCurrentPackByArrows(nDir);

		}

		if(dOnDragEnd != null)
		{
			dOnDragEnd();
		}

	}

}
