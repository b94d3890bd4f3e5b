/*
 * Fills one store button with optional currency and price labels, an icon picked by index, and
 * exactly one of the bottom text and the video text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonStore : BaseUIButtonScript {
	public Text currencyLabel;
	public Text localPriceLabel;
	public ImageArray icon;
	public GameObject bottomText;
	public GameObject videoText;

	public void setButton(string currency, string localPrice, int iconIndex, bool hasVideo) {
		// A null or empty string leaves the label's earlier text in place.
		if (!string.IsNullOrEmpty(currency)) {
			currencyLabel.text = currency;
		}
		if (!string.IsNullOrEmpty(localPrice)) {
			localPriceLabel.text = localPrice;
		}
		icon.index = iconIndex;
		bottomText.SetActive(!hasVideo);
		videoText.SetActive(hasVideo);
	}
}
