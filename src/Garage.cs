/*
 * Runs the car selection screen: left and right step carIndex across carSkin's colour materials,
 * each step storing the choice in DataManager and refreshing buttons, price and stat bars. A car
 * is free at index 0, once bought, or off mobile platforms. Otherwise buying spends diamonds or
 * opens the store. Play opens the Game screen only for a free car.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class Garage : CustomUnitySingleton<Garage>
{
    public GameObject buyButton;
    public Text buyLabel;
    public CarSkin carSkin;
    public GameObject garageObject;
    public GameObject leftButton;
    public GameObject menuPanel;
    public GameObject playButton;
    public GameObject rightButton;

    [Header("FillBars")]
    public Image speedFill;
    public Image nosFill;
    public Image handlingFill;

    /// <summary>
    /// Button listeners are attached once here, not on each enable.
    /// </summary>
    protected override void CustomAwake()
    {

        playButton.GetComponent<Button>().onClick.AddListener(clickNext);
        buyButton.GetComponent<Button>().onClick.AddListener(clickBuy);
        leftButton.GetComponent<Button>().onClick.AddListener(clickLeft);
        rightButton.GetComponent<Button>().onClick.AddListener(clickRight);
    }

    void OnEnable()
    {
        CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
        CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
		garageObject.SetActive(true);
        mUpdate();
    }

    void OnDisable()
    {
		if (garageObject != null)
			garageObject.SetActive(false);
    }

    public int maxCars
    {
        get
        {
            // Car count is the number of colour materials on carSkin, so valid indices run 0 to
            // maxCars - 1.
            return (carSkin.colorMaterial.Length);
        }
    }

    void clickNext()
    {
		if (isCarFree)
		{
        CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Game, null, null);
        }
    }

    void clickRight()
    {
        if (carIndex < maxCars - 1)
        {
			carIndex ++;
            mUpdate();
        }
    }

    void clickLeft()
    {
        
        if (carIndex > 0)
        {
			carIndex --;
            mUpdate();
        }
    }

    void mUpdate()
    {
        leftButton.SetActive(carIndex != 0);
        rightButton.SetActive(carIndex != maxCars - 1);
        buyButton.SetActive(isCarBuyable);
        buyLabel.text = "Buy for " + carPrice;
        playButton.SetActive(isCarFree);
        // Bars scale with the car's place in the list: with 5 cars, index 2 gives 0.5, so speed
        // 0.55, nos 0.6 and handling 0.9, each tweened over one second.
        float fillVariable = (float)carIndex / (maxCars - 1);
        speedFill.transform.DOScaleX(fillVariable * 0.9f + 0.1f, 1.0f);
        nosFill.transform.DOScaleX(fillVariable * 0.8f + 0.2f, 1.0f);
        handlingFill.transform.DOScaleX(fillVariable * 0.2f + 0.8f, 1.0f);
    }

    bool isCarFree {
        get {
            // isCarBuyable is exactly the negation of this, so mUpdate always shows one of play
            // and buy.
            return carIndex == 0 || DataManager.Instance.persistentObject.boughtCars[carIndex] || !GameManager.isMobilePlatform;
        }
    }

    bool isCarBuyable {
        get {
            return carIndex != 0 && !DataManager.Instance.persistentObject.boughtCars[carIndex] && GameManager.isMobilePlatform;
        }
    }

    public int carIndex {
		get {
			return DataManager.Instance.currentCar;
		}
		// Writes the index to DataManager and carSkin, and sets upgradeLevel to index / (maxCars -
		// 1), which LevelClass.initialize turns into speed and drive force.
		set {
			carSkin.index = DataManager.Instance.currentCar = value;
			DataManager.Instance.upgradeLevel = (float)DataManager.Instance.currentCar / (maxCars - 1);
		}
    }

    int carPrice {
		get {
			// Price is looked up per car index in the local item settings.
			return CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localItemsSettings.carSkinsPrices[carIndex].priceDiamonds;
		}
    }

    void clickBuy()
    {

        // A purchase deducts the price, logs the index with an underscore prefix, marks the car
        // bought and refreshes, which swaps buy for play.
        if (DataManager.Instance.persistentObject.diamonds >= carPrice)
        {
            DataManager.Instance.persistentObject.diamonds -= carPrice;
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("BuyNewSkin", new Dictionary<string, object>() {
				{"Index", "_" + carIndex},
				{"Value", carPrice}
			});
            DataManager.Instance.persistentObject.boughtCars[carIndex] = true;
            mUpdate();
        }
        else
        {
            CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
        }
    }
}
