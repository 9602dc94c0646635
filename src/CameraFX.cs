using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CameraFX : MonoBehaviour 
{
	public static CameraFX CFX;
	public MenuStateDelegate MSD;
	public ScrollRect scroll;

	public Fisheye fisheye;
	public FastBloom bloom;
	public Vignetting vignette;
	public float fFishEyeAdjust;
	public float fChromaAdjust;
	public float fBloomAdjust;
	public Animation vortexAnim;

	void Awake()
	{
		CFX = this;
	}
	void Start()
	{
		if(MenuStates.MS != null){
			MenuStates.MS.dOnLoadBefore += PlayAnimationIn;
		}
		if(MenuStates.MS != null){
			MenuStates.MS.dOnLoadAfter += PlayAnimationOut;
		}
	}
	public void PlayAnimation()
	{
		print ("PlayAnimation()");
		this.GetComponent<Animation>().Play("CameraDistort full");
	}
	public void PlayAnimationIn()
	{
		print("PlayAnimationIn()");
		this.GetComponent<Animation>().Play("CameraDistort in");
	}
	public void ExecuteLoad()
	{
		MenuStates.MS.ExecuteStateChange();
	}
	public void PlayAnimationOut()
	{
		print("PlayAnimationOut");
		this.GetComponent<Animation>().Play("CameraDistort out");
	}
	public void ChangeStates(int state)
	{
		MenuStates.MS.ChangeState(state);
	}
	void FixedUpdate()
	{
		if(MenuStates.MS.currentState == MenuState.ScreenShot){
			return;
		}
		if(scroll != null){
			if(Mathf.Abs(scroll.velocity.x) > 1.0f)
			{
				fisheye.strengthX = - Mathf.Abs((scroll.velocity.x / fFishEyeAdjust));
				vignette.chromaticAberration = - Mathf.Abs((scroll.velocity.x / fChromaAdjust));
			}
		}


	}
}
