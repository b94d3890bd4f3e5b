/*
 * Binds the settings panel to stored state each time it opens. The music and sound toggles mirror
 * the sound manager, the control and position toggle groups mark the stored steer type and
 * position, the optional slider shows sensitivity, and the language button shows the current
 * language's flag and name. Changes flow back through the listeners into the sound manager or
 * DataManager's persistent object, and steering changes also ask a live GameController to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
    public Toggle musicToggle;
    public Toggle soundToggle;
    public Toggle[] controlToggles;
    public Toggle[] positionToggles;

    public Slider sensitivityControl;
    public SimpleContainerButton languageButton;

    void OnEnable()
    {
        // OnEnable runs at each opening, so the listeners of the last one are cleared first.
        musicToggle.isOn = CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled;
        musicToggle.onValueChanged.RemoveAllListeners();
        musicToggle.onValueChanged.AddListener(updateMusic);
        soundToggle.isOn = CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled;
        soundToggle.onValueChanged.RemoveAllListeners();
        soundToggle.onValueChanged.AddListener(updateSound);

        for (int i = 0; i < controlToggles.Length; i++)
        {
            // Only the toggle whose index equals steerType is on; with steerType 1, toggle 1 is on
            // and toggles 0 and 2 are off.
            controlToggles[i].isOn = (i == DataManager.Instance.persistentObject.steerType);

            // Copying i gives each lambda its own index; capturing the loop variable would hand
            // every listener its value after the loop ends, which is the array length.
            int index = i;
            controlToggles[i].onValueChanged.RemoveAllListeners();
            controlToggles[i].onValueChanged.AddListener((a) =>
            {
                updateControlToggles(index);
            });
        }

        for (int i = 0; i < positionToggles.Length; i++)
        {
            positionToggles[i].isOn = (i == DataManager.Instance.persistentObject.steerPosition);

            int index = i;
            positionToggles[i].onValueChanged.RemoveAllListeners();
            positionToggles[i].onValueChanged.AddListener((a) =>
            {
                updatePositionToggles(index);
            });
        }

        // The slider is optional, so a panel without one skips sensitivity entirely.
        if (sensitivityControl != null)
        {
            sensitivityControl.value = DataManager.Instance.persistentObject.steerSensitivity;
            sensitivityControl.onValueChanged.RemoveAllListeners();
            sensitivityControl.onValueChanged.AddListener(updateSensitivity);

        }

        // The button is filled only once localization data has loaded and holds an entry for the
        // stored language; otherwise it keeps its earlier look.
        if (CustomUnitySingletonPersistent<LocalDataManager>.Instance.isDataLoaded &&
            CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localizationStrings.ContainsKey(DataManager.Instance.persistentObject.currentLanguage))
        {
            languageButton.icon.sprite = CustomUnitySingleton<UserInterface>.Instance.flagSprites[DataManager.Instance.persistentObject.currentLanguage];
            languageButton.title.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localizationStrings[DataManager.Instance.persistentObject.currentLanguage]["LanguageName"];
        }
	}

    public void updateMusic(bool newValue)
    {
        // Reads the toggle's isOn, which already holds the new value when the event fires, so it
        // matches newValue.
        CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled = musicToggle.isOn;
    }

    public void updateSound(bool newValue)
    {
        CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled = soundToggle.isOn;
    }

	public void resetProgress() {
		DataManager.Instance.resetProgress();
	}

	public void resetTransactions() {
    }

    public void updateControlToggles(int index)
    {
        // A toggle also fires when it turns off; only the toggle that is now on stores its index,
        // so the one switching off can't overwrite it.
        if (controlToggles[index].isOn)
        {
            DataManager.Instance.persistentObject.steerType = index;
            // The refresh runs only when a GameController instance exists, so the panel can still
            // change settings without one.
            if (CustomUnitySingleton<GameController>.hasInstance)
            {
                CustomUnitySingleton<GameController>.Instance.mUpdate();
            }
        }
    }

    public void updatePositionToggles(int index)
    {
        if (positionToggles[index].isOn)
        {
            DataManager.Instance.persistentObject.steerPosition = index;
            if (CustomUnitySingleton<GameController>.hasInstance)
            {
                CustomUnitySingleton<GameController>.Instance.mUpdate();
            }
        }
    }

    public void updateSensitivity(float value)
    {
        DataManager.Instance.persistentObject.steerSensitivity = value;
    }
}
