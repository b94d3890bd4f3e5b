using UnityEngine;

public class NextCar : MonoBehaviour {
	public GameObject[] cars;
	int currentCar;
	/// <summary>
	/// OnGUI runs on every GUI event, so both buttons are redrawn each time.
	/// </summary>
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-70,200, 50), "ChangeCar"))
		{
			SelectNext();}

		if(GUI.Button(new Rect(100,70,200, 50), "Go to City"))
		{
			clickStart();
		}
	}
	void Start () {

		// Every car is hidden first and then the first one shown, so exactly one is visible and
		// currentCar matches it; cars must not be empty.
		for(currentCar = 0; currentCar <= cars.Length-1;currentCar++){
			cars[currentCar].gameObject.SetActive(false);}


		cars[0].gameObject.SetActive(true);
		
		
		currentCar =0;
	}
	// Update is called once per frame
	void Update () {
		
	}

	void SelectNext(){

		cars[currentCar].gameObject.SetActive(false);

		// After the last car, selection wraps back to the first one.
		if(currentCar == cars.Length-1){
			currentCar=0;
		}else{
			currentCar++;}

		cars[currentCar].gameObject.SetActive(true);
	}

	public void clickStart() {
		CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("MafiaCity");
	}
	
}
