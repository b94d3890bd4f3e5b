using UnityEngine;
using UnityEngine.UI;

public class TestBaseScript : MonoBehaviour
{
	public Text text;
	// Use this for initialization
	void Start ()
	{
		// Replaced on the first Update by the device orientation.
		text.text = CustomUnitySingletonPersistent<WebManager>.Instance.moreGamesUrl;
	}

	public void showVideo()
	{
		PersistentLocalSingleton<UnityAdsManager>.Instance.showVideo("aaa", null);
	}

	// Update is called once per frame
	void Update ()
	{
		text.text = Input.deviceOrientation.ToString();
	}
}
