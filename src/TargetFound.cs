/*
 * Shows the marker spheres and plays their animations when ScanResults_Scan reports a success, and
 * hides them when the target is lost. It listens only while enabled. bOff suppresses showing, and
 * the object turns fRotateSpeed degrees about y every frame.
 */
using UnityEngine;

public class TargetFound : MonoBehaviour 
{
	public static TargetFound TF;
	public GameObject goSpheres;
	public Animation[] sphere;
	public float fRotateSpeed;
	public bool bOff;
	public GameObject goLoreButton;

	void OnEnable()
	{
		// ScanResults_Scan.SRS must already exist; its Awake sets it.
		ScanResults_Scan.SRS.dOnSuccess += FoundTarget;
		ScanResults_Scan.SRS.dOnLostTarget += LostTarget;
	}
	void OnDisable()
	{
		ScanResults_Scan.SRS.dOnSuccess -= FoundTarget;
		ScanResults_Scan.SRS.dOnLostTarget -= LostTarget;
	}
	void Awake()
	{
		TF = this;
	}
	void Start()
	{
		LostTarget();
	}
	public void FoundTarget()
	{
		if(bOff == false){
			if(goLoreButton != null){
				goLoreButton.SetActive(true);
			}
			goSpheres.SetActive(true);
			for(int i = 0; i < sphere.Length; i++){
				sphere[i].Play();
			}
		}
	}
	void LostTarget()
	{
		goSpheres.SetActive(false);
	}
	void Update()
	{
		this.transform.Rotate(0,fRotateSpeed,0);
	}
}
