/*
 * Drives a set of UIImageMove images as one staggered group, using the UISwipe drag events it
 * subscribes to in Start. Each drag gives every image the shared drag fraction plus an offset
 * based on its index, and the drag end starts the images' returns in an order set by the last drag
 * direction.
 */
using UnityEngine;

public class UIGroupImageMove : MonoBehaviour 
{
	public UIImageMove[] myUIImages;
	public float myPerc;

	public DirectionType currentDirection;

	// Use this for initialization
	void Start () 
	{
		// This is the offset step per image: with four images it is 0.25, so image 2 dragging
		// right receives dragDist + 0.5.
		myPerc = 1.0f / myUIImages.Length;

		UISwipe.UIS.dOnDrag += Drag;
		UISwipe.UIS.dOnDragBegin += DragBegin;
		UISwipe.UIS.dOnDragEnd += DragEnd;
	}

	void DragBegin()
	{
		// a new drag stops the images' pending and running returns
		for(int i=0; i<myUIImages.Length; i++)
		{
			myUIImages[i].CancelInvoke("TurnOff");
			myUIImages[i].DragBegin();
		}
	}

	void DragEnd()
	{
		for(int i=0; i<myUIImages.Length; i++)
		{
			switch(currentDirection)
			{
			case DirectionType.Right:
				// For Right, the last image gets delay index 1 and image 0 gets the full length,
				// so returns run from the end back; Left runs upward from index 0.
				myUIImages[i].DragEnd(myUIImages.Length - i);
				
				break;
			case DirectionType.Left:
				myUIImages[i].DragEnd(i);
				break;
			}
		}
	}

	void Drag(float dragDist, DirectionType dir)
	{
		currentDirection = dir;

		for(int i=0; i<myUIImages.Length; i++)
		{
			switch(dir)
			{
			case DirectionType.Right:
				myUIImages[i].Drag(dragDist + (myPerc * i), dir);
				break;
			case DirectionType.Left:
				myUIImages[i].Drag(dragDist + (myPerc * (myUIImages.Length - i)), dir);
				break;
			}
		}
	}

}
