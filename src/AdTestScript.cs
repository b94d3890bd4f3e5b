/*
 * Builds a test panel with one row per ad provider object held by GlobalAdManager. Start sizes the
 * table to the provider count, labels each row with the provider object's name and wires its three
 * buttons to show a banner, an interstitial or a video. Update then refreshes every row each
 * frame, showing the provider's banner, interstitial and rewarded-video availability as a green
 * TRUE or a red FALSE.
 */
using UnityEngine;

public class AdTestScript : MonoBehaviour
{
	public UIDynamicTable table;
	// Use this for initialization
	void Start ()
	{
		// Rows are matched to providers by index, so elementsList must hold at least this many
		// elements when the loop below runs.
		table.number = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects.Length;
		for(int i=0;i < table.number; i++)
		{
			// Each delegate captures its own copy of the index. A for-loop variable is shared
			// across iterations, so capturing i directly would leave every button using its final
			// value.
			int index = i;
			table.elementsList[i].GetComponent<AdTestElement>().title.text = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].name;
			table.elementsList[i].GetComponent<AdTestElement>().bannerButton.GetComponent<BaseUIButtonScript>().onClickAction = delegate(GameObject obj) 
			{
				// Fixed test inputs: the banner goes to BottomCenter and no click callback is
				// passed.
				PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[index].GetComponent<AdProviderInterface>().showBanner("BottomCenter", null);
			};

			table.elementsList[i].GetComponent<AdTestElement>().interstitialButton.GetComponent<BaseUIButtonScript>().onClickAction = delegate(GameObject obj) 
			{
				PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[index].GetComponent<AdProviderInterface>().showInterstitial(null, null);
			};

			table.elementsList[i].GetComponent<AdTestElement>().videoButton.GetComponent<BaseUIButtonScript>().onClickAction = delegate(GameObject obj) 
			{
				PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[index].GetComponent<AdProviderInterface>().showVideo(string.Empty, null);
			};
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Uses the same provider order as Start. Each availability check runs twice per row per
		// frame, once for the text and once for the color.
		for(int i=0;i < table.number; i++)
		{
			table.elementsList[i].GetComponent<AdTestElement>().bannerText.text = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasBanner() ? "TRUE" : "FALSE";
			table.elementsList[i].GetComponent<AdTestElement>().bannerText.color = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasBanner() ? Color.green : Color.red ;
			
			table.elementsList[i].GetComponent<AdTestElement>().interstitialText.text = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasInterstitial() ? "TRUE" : "FALSE";
			table.elementsList[i].GetComponent<AdTestElement>().interstitialText.color = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasInterstitial() ? Color.green : Color.red ;
			
			// Video availability is checked for the "rewardedVideo" placement.
			table.elementsList[i].GetComponent<AdTestElement>().videoText.text = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasVideo("rewardedVideo") ? "TRUE" : "FALSE";
			table.elementsList[i].GetComponent<AdTestElement>().videoText.color = PersistentLocalSingleton<GlobalAdManager>.Instance.adProviderObjects[i].GetComponent<AdProviderInterface>().hasVideo("rewardedVideo") ? Color.green : Color.red ;
		}
	}
}
