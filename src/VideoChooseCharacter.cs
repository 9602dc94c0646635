/*
 * Fills a two- or three-character picker from a Product and plays the chosen character's video.
 * SetCharacters2 or SetCharacters3 shows one set, hides the other, and copies names, video names
 * and sprites into the matching arrays. The ChooseCharacter methods then read those entries by
 * button index and send an analytics event named after the character.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoChooseCharacter : MonoBehaviour 
{
	public static VideoChooseCharacter VCC;

	public GameObject goSetOf2;
	public GameObject goSetOf3;

	public Character[] characterSetOf2;
	public Character[] characterSetOf3;

	public Image[] imageSetOf2;
	public Image[] imageSetOf3;


	void Awake()
	{
		VCC = this;
	}

	public void ChooseCharacterSetOf2(int i)
	{
		YoutubeVideo.Instance.PlayVideo(characterSetOf2[i].VideoName);
		AnalyticsManager.AM.SendEvent("video_viewed_" + characterSetOf2[i].Name);

	}
	public void ChooseCharacterSetOf3(int i)
	{
		YoutubeVideo.Instance.PlayVideo(characterSetOf3[i].VideoName);
		AnalyticsManager.AM.SendEvent("video_viewed_" + characterSetOf3[i].Name);
	}

	public void SetCharacters2(Product myPack)
	{
		goSetOf2.SetActive(true);
		goSetOf3.SetActive(false);

		// Character names start at index 1 of myPack.characters while video names start at index
		// 0, so character k+1 pairs with video k.
		characterSetOf2[0].Name = myPack.characters[1];
		characterSetOf2[0].VideoName = myPack.videoURL[0];

		// Sprites load from Resources by the lowercased name, so the name "Rex" loads
		// "Characters/rex".
		imageSetOf2[0].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[1].ToLower());

		characterSetOf2[1].Name = myPack.characters[2];
		characterSetOf2[1].VideoName = myPack.videoURL[1];

		imageSetOf2[1].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[2].ToLower());

	}
	public void SetCharacters3(Product myPack)
	{
		goSetOf2.SetActive(false);
		goSetOf3.SetActive(true);

		characterSetOf3[0].Name = myPack.characters[1];
		characterSetOf3[0].VideoName = myPack.videoURL[0];

		imageSetOf3[0].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[1].ToLower());


		characterSetOf3[1].Name = myPack.characters[2];
		characterSetOf3[1].VideoName = myPack.videoURL[1];

		imageSetOf3[1].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[2].ToLower());


		characterSetOf3[2].Name = myPack.characters[3];
		characterSetOf3[2].VideoName = myPack.videoURL[2];

		imageSetOf3[2].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[3].ToLower());
	}
}
