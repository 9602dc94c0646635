/*
 * Builds and updates a row of page indicator icons for a PageScroll. StartView sizes the row,
 * spawns one icon per page into icons[1..n] and marks the first. Each dOnChangePage call then
 * shows pageDot on icons[page + 1] and pageCircle on the rest, because slot 0 is never filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageView : MonoBehaviour {

    public PageScroll scroll;

	public float objectWidth;
	public float width;
	
	public int amountOfObjectsToSpawn;

	public GameObject goSpawnObject;
    public Sprite pageDot;
    public Sprite pageCircle;
	public Image[] icons;
    public Image img;
    // Use this for initialization
    void Start ()
    {
        img.enabled = false;
		if (scroll != null)
		{
			scroll.dOnChangePage += ChangePage;
		}
	}

	void ChangePage(int page)
	{
		for (int i = 0; i < icons.Length; i++)
        {
			if(icons[i] != null)
            {
				// Page p maps to slot p+1 because spawning starts at index 1.
				if(i == page+1)
                {
                    icons[i].sprite = pageDot;
                }
                else
                {
                    icons[i].sprite = pageCircle;
                }
            }
        }
    }

    public void ClearIcons()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            // This destroys the Image components, not the icon GameObjects.
            Destroy(icons[i]);
        }
    }

    public void StartView(int amountToSpawn)
    {
        amountOfObjectsToSpawn = amountToSpawn;
        width = amountOfObjectsToSpawn * objectWidth;

        RectTransform rt = GetComponent<RectTransform> ();
        rt.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, width);
        SpawnObjects();

        // icons must have at least amountToSpawn+1 slots, because index 1 is marked and slots up
        // to amountToSpawn are filled.
        if(icons[1] != null)
        {
            icons[1].sprite = pageDot;
        }
    }
	void SpawnObjects()
	{
        for (int i = 1; i < amountOfObjectsToSpawn+1; i++)
        {
            GameObject go = Instantiate(goSpawnObject, transform.position, goSpawnObject.transform.rotation) as GameObject;
            icons[i] = go.GetComponent<Image>();
            go.transform.SetParent(transform);
			float interval = width / amountOfObjectsToSpawn;
			// Icons are spread evenly around the centre. For example, 4 icons 40 wide give a width
			// of 160, an interval of 40, and x positions of -60, -20, 20 and 60.
			float xPos = -(width / 2) + (interval * i) - (objectWidth/2);
			RectTransform rt = go.GetComponent<RectTransform> ();
			rt.anchoredPosition  = new Vector2(xPos,0);
		}
	}
}
