/*
 * Serializable save data: bought cars, per-level unlock, star and reward arrays, car colour and
 * upgrade choices, and steering and camera settings. resetProgress clears the level arrays and
 * bought cars and leaves the settings untouched.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PersistentObjectData : PersistentObjectBaseData
{
    public bool[] boughtCars = new bool[30];
    public bool[] unlockLevels = new bool[17];
    public int[] starsLevels = new int[13];
    public bool[] isRewardChecked = new bool[13];
    public int currentCar = 0;
    public int currentUpgrade = 0;
    public int steerPosition = 1;
    public int[] carColor = new int[10];
    public int[] globalUpgradeLevel = new int[20];
    public int maxUpgrades = 1;
    public float steerSensitivity = 0.5f;
    public bool cameraType = false;
    public bool showCompleteTutorial = true;
    public int steerType = 0;

    public void resetProgress()
    {
        // After a reset unlockLevels has 13 entries, enough for the flat indices 0 to 12 that
        // levelComplete can write.
        unlockLevels = new bool[13];
        starsLevels = new int[13];
        isRewardChecked = new bool[13];
        boughtCars = new bool[30];
    }
}
