/*
 * Mirrors Unity's visibility callbacks into bOnScreen and passes each new value to dOnScreen: true
 * on becoming visible, false on becoming invisible.
 */
using UnityEngine;

public class RendererOnScreen : MonoBehaviour
{
	public bool bOnScreen;
	public DOnScreen dOnScreen;
	public DOnScreen dOffScreen;
	public delegate void DOnScreen(bool on);
	
	void OnBecameVisible() 
	{
		bOnScreen = true;
		if(dOnScreen != null){
			dOnScreen(bOnScreen);
		}
	}
	
	void OnBecameInvisible() 
	{
		bOnScreen = false;
		if(dOnScreen != null){
			dOnScreen(bOnScreen);
		}
	}
}
