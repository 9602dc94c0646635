/*
 * Runs a paged horizontal ScrollRect whose page positions come from a Spawner. Once the Spawner
 * finishes spawning, the list jumps to page 0, or to the page of a product requested earlier
 * through the static ShowItemNumber, which is then cleared. Dragging moves a state machine in
 * FixedUpdate through Swiping, Scrolling, Lerping and Waiting: when the fling slows, the nearest
 * page is chosen and the list eases onto it. Every page change, whether from a button, a snap or a
 * jump, is reported through dOnChangePage so listeners such as page indicators can update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PageScroll : UIBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{
    public delegate void DOnChangePage(int page);
    /// <summary>
    /// Shared by all lists. SetItemNumber can fill it before any list exists; ShowPage reads it and
    /// then empties it.
    /// </summary>
    public static string ShowItemNumber;
	public DOnChangePage dOnChangePage;
	public DirectionType currentDirection;
	public PageScrollState currentState;
    public ScrollRect scroll;
	public Vector2 norPosTest;
    public Spawner SP;
    public int pageIndex;
    public GameObject goLeftButton;
	public GameObject goRightButton;
    public bool bCheckShowPage;


	/// <summary>
	/// Grows by Time.deltaTime while Lerping and is used as the Lerp factor. It is reset whenever
	/// the state changes so each ease starts from 0.
	/// </summary>
	private float timer;
	private float dragStartX;
	

    #region UNITY
    protected override void Awake()
    {
        base.Awake();
        // Only the first list starts it empty, so a product asked for before this list exists stays.
        if (ShowItemNumber == null)
            ShowItemNumber = string.Empty;
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // SetStartPage needs the Spawner's pagePositions, so it waits for the spawn-done callback.
        // OnDisable removes the handler, so re-enabling does not add a second one.
        SP.dOnDoneSpawning += SetStartPage;
        if (CameraFX.CFX != null)
        {
            CameraFX.CFX.scroll = scroll;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SP.dOnDoneSpawning -= SetStartPage;
    }

    void SetStartPage()
    {
        print("ShowItemNumber = " + ShowItemNumber);
        if (ShowItemNumber == string.Empty)
        {
            bCheckShowPage = false;
        }
        if (ShowItemNumber != string.Empty)
        {
            bCheckShowPage = true;
        }


        // With no requested product, the list jumps straight to page 0 without notifying
        // dOnChangePage or changing state.
        switch (bCheckShowPage)
        {
            case false:
                pageIndex = 0;
                scroll.normalizedPosition = SP.pagePositions[pageIndex];
                break;
            case true:
                    ShowPage();
                break;
        }

    }
    public void ShowPage()
    {
        if (ShowItemNumber == string.Empty)
        {
            return;
        }
        print("ShowPage");
        //this looks for the placed card in my collection

        int myNumber = 0;

        // Every spawned object is checked, so if several match, the last one's page wins. If none
        // match, myNumber stays 0 and the list shows page 0.
        for (int i = 0; i < SP.goListOfObjects.Length; i++)
        {
            if (SP.goListOfObjects[i] != null)
            {
                // Spawned objects without a PackObject, such as badge tiles, match no product.
                PackObject packObject = SP.goListOfObjects[i].GetComponentInChildren<PackObject>();
                if (packObject != null && packObject.myPack.Number == ShowItemNumber)
                {
                    myNumber = packObject.myPack.PageImOn;
                }
            }

        }

        pageIndex = myNumber;

        timer = 0;
		// The list jumps at once instead of easing. Waiting() then stops any leftover ScrollRect
		// velocity so the jump holds.
		scroll.normalizedPosition  = SP.pagePositions [pageIndex];
		if (dOnChangePage != null)
		{
			dOnChangePage(pageIndex);
		}
        Waiting();
        // Cleared so the next time a list opens it starts at page 0 unless a new product is
        // requested.
        ShowItemNumber = string.Empty;
    }

   
    #endregion

    public static void SetItemNumber(string number)
    {
        print("SetItemNumber = " + number);
        ShowItemNumber = number;
    }

    #region PUBLIC METHODS
    /// <summary>
    /// The offset is added before clamping to 0..pages-1. The sound plays only when the raw index
    /// is in range: with 5 pages at index 4, offset +1 gives 5, so no sound plays, the index clamps
    /// back to 4, and the list still eases and notifies.
    /// </summary>
    public void ChangePage(int offset)
    {

        print("ChangePage");

        pageIndex += offset;

        print("pageIndex = " + pageIndex);

        if (pageIndex > -1 && pageIndex < SP.pages)
        {
            float rndPitch = Random.Range(1.0f, 2.25f);
            SoundController.SC.PlayOptions("page_next", 1f, rndPitch);
        }

        if (pageIndex <= 0)
        {
            pageIndex = 0;
        }

        if (pageIndex >= SP.pages-1)
        {
            pageIndex = SP.pages - 1;
        }

  

        timer = 0;
        // FixedUpdate then eases the list toward pagePositions[pageIndex].
        currentState = PageScrollState.Lerping;
                     
        if (dOnChangePage != null)
        {
            dOnChangePage(pageIndex);
        }
    }
    #endregion
   
    #region PRIVATE METHODS
    private void FixedUpdate()
    {
		// Mirrors the live position into a public field.
		norPosTest = scroll.normalizedPosition;
		switch(currentState)
        {
            case PageScrollState.Scrolling:
			// Waits until horizontal speed drops below 150. It then finds the page interval i that
			// contains the position and picks the nearer end. This reads pagePositions[i + 1] for
			// i up to pages-1, so pagePositions needs at least pages+1 entries.
			if(Mathf.Abs(scroll.velocity.x) < 150)
			{
				for (int i = 0; i < SP.pages; i++) 
				{
					if (scroll.normalizedPosition.x > SP.pagePositions [i].x)
                    {
                        if (scroll.normalizedPosition.x < SP.pagePositions [i + 1].x)
                        {
							int newPage = i;
							float pos1 = Vector2.Distance (SP.pagePositions [i], scroll.normalizedPosition);
							float pos2 = Vector2.Distance (SP.pagePositions [i + 1], scroll.normalizedPosition);
                                                        
							// Example: with pages at x 0.25 and 0.5 and a position of 0.4, pos1 is
							// 0.15 and pos2 is 0.1, so page i+1 is chosen and LoadMore runs. At
							// equal distances neither branch applies and page i is kept.
							if (pos1 < pos2) 
							{
								newPage = i;
							} 
                            if (pos1 > pos2)
							{
								newPage = i + 1;
                                SP.LoadMore();
                            }

							pageIndex = newPage;

							if (dOnChangePage != null)
							{
								dOnChangePage(newPage);
							}
						}
					}
				}
				// The state moves to Lerping even when no interval matched, so the list eases back
				// to the current pageIndex.
				currentState = PageScrollState.Lerping;
			}
			break;
            case PageScrollState.Lerping:
			timer += Time.deltaTime;
			// Each step lerps from the current position rather than a fixed start, so movement
			// slows toward the end. Once timer has built up to 1, about a second, the snap
			// completes.
			scroll.normalizedPosition = Vector2.Lerp(scroll.normalizedPosition, SP.pagePositions[pageIndex], timer);
			if (timer >= 1)
            {
				scroll.normalizedPosition = SP.pagePositions[pageIndex];
				Waiting();
			}
			break;
		}

		// While the list is still moving too fast to settle, pageIndex follows the lower page of
		// the current interval each step, so indicators update during the fling. This block is
		// skipped once the switch above has moved the state to Lerping.
		if(currentState == PageScrollState.Scrolling)
		{
			for (int i = 0; i < SP.pages; i++) 
			{
				if (scroll.normalizedPosition.x > SP.pagePositions [i].x)
				{
					if (scroll.normalizedPosition.x < SP.pagePositions [i + 1].x)
						{
							int newPage = i;
							pageIndex = newPage;
							if (dOnChangePage != null)
							{
								dOnChangePage(newPage);
							}
						}
					}
				}
			}
    }
    #endregion

	void Waiting()
	{
		timer = 0f;
		currentState = PageScrollState.Waiting;
		scroll.StopMovement();
	}

	#region IBeginDragHandler implementation

	/// <summary>
	/// In Swiping, FixedUpdate does nothing, so the ScrollRect follows the pointer freely.
	/// </summary>
	public void OnBeginDrag (PointerEventData eventData)
	{
            dragStartX = eventData.position.x;
            timer = 0f;
            currentState = PageScrollState.Swiping;
    }

	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
            // Direction is measured against the drag's start point. If x is unchanged, the
            // previous direction is kept.
            if (eventData.position.x > dragStartX)
            {
                currentDirection = DirectionType.Right;
            }

            if (eventData.position.x < dragStartX)
            {
                currentDirection = DirectionType.Left;
            }
    }

	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{
            timer = 0f;
            // Releasing lets the ScrollRect's inertia run until FixedUpdate sees it slow down
            // enough to snap.
            currentState = PageScrollState.Scrolling;
    }

	#endregion
}
