/*
 * Runs the scan screen as a singleton. Awake puts the menu into the Scan state and, after 0.25 s,
 * shows and plays the scan box. Trackable handlers call Success with a target name; it maps the
 * name to a product, opens the matching pack page and raises dOnSuccess. TargetLost raises
 * dOnLostTarget. bSuccess lets only the first success count until Reset.
 */
using UnityEngine;

public class ScanResults_Scan : MonoBehaviour 
{
	public delegate void DOnTarget();
	public DOnTarget dOnSuccess;
	public DOnTarget dOnLostTarget;
	public Product myPack;
	public GameObject goPackInfo;
	public GameObject goScanBox;
	public GameObject goARCamera;
	public Animation boxAnim;
	public PackObject packInfo;
	public PackObject packInfoStarter;
	public static ScanResults_Scan SRS;
	public bool bSuccess;
	public TextMesh tmMessage;

	void Awake()
	{
		SRS = this;
		Reset();
	}
	void Start()
	{
	}
	public void Reset()
	{
		bSuccess = false;
		MenuStates.MS.ChangeState(MenuState.Scan);
		Invoke("PlayAnim",0.25f);
	}
	public void PlayAnim()
	{
		goScanBox.SetActive(true);
		boxAnim.Play();
	}
	public void Success(string name)
	{
		if(bSuccess == true){
			return;
		}
		bSuccess = true;
		print ("success = " + name);
		BadgeManager.BM.BadgeScanCheck();
		string characterName = name.Replace("-bottom", string.Empty).Replace("-top", string.Empty).Replace("_", " ");
		print ("finalName = " + characterName);
		myPack = ProductManager.PM.GetPackByCharacterName(characterName);
		print ("myPack.charactername = " + myPack.CharacterName);
		// Starter packs open their own state without filling packInfo; other packs fill packInfo
		// after the state change.
		if(myPack.PackType == Pack.Starter){
			MenuStates.MS.ChangeState(MenuState.Packs_Starter);
		}
		if(myPack.PackType != Pack.Starter){
			MenuStates.MS.ChangeState(MenuState.Packs);
			packInfo.Initialize(myPack);
		}
		if(dOnSuccess != null){
			dOnSuccess();

		}
	}
	void CameraOff()
	{
		if(MenuStates.MS.currentState == MenuState.Packs){
		}
	}
	public void TargetLost()
	{
		if(dOnLostTarget != null){
			dOnLostTarget();
		}
	}
}
