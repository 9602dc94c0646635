/*
 * Shrinks its transform toward zero by the fraction UISwipe reports while a swipe drags, then
 * grows it back to full scale over 1/returnSpeed seconds in FixedUpdate after the drag ends.
 */
using UnityEngine;

public class UIImageFlip : MonoBehaviour 
{
	public float returnSpeed;
	float fTimer;
	public bool bOff;


	// Subscribes on every enable, as OnDisable unsubscribes.
	void OnEnable () 
	{
		UISwipe.UIS.dOnDrag += Drag;
		UISwipe.UIS.dOnDragBegin += DragBegin;
		UISwipe.UIS.dOnDragEnd += DragEnd;	
	}

	void OnDisable()
	{
		UISwipe.UIS.dOnDrag -= Drag;
		UISwipe.UIS.dOnDragBegin -= DragBegin;
		UISwipe.UIS.dOnDragEnd -= DragEnd;
	}

	void DragBegin()
	{
		bOff = false;
		fTimer = 0;
	}

	void DragEnd()
	{
		bOff = true;
	}

	void Drag(float dragDist, DirectionType dir)
	{
		transform.localScale = Vector3.Lerp(new Vector3(1,1,1), new Vector3(0,0,0), dragDist);
	}

	void FixedUpdate()
	{
		if(bOff)
		{
			fTimer += Time.deltaTime * returnSpeed;
			// The return always grows from zero scale, whatever scale the drag left.
			transform.localScale = Vector3.Lerp(new Vector3(0,0,0), new Vector3(1,1,1), fTimer);

			if(fTimer >= 1.0f)
			{
				transform.localScale = new Vector3(1,1,1);
				bOff = false;
			}
		}
	}
}
