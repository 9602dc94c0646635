/*
 * Activates every assigned object in goStates on Awake and skips null entries.
 */
using UnityEngine;

public class UIInitialState : MonoBehaviour 
{
	public GameObject[] goStates;

	void Awake()
	{
		for(int i=0; i<goStates.Length; i++)
		{
			if(goStates[i] != null)
				goStates[i].SetActive(true);
		}
	}
}
