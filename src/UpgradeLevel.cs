/*
 * On enable, gives one car renderer the colour saved for the current car. With several renderers
 * it picks the one at currentUpgrade, and with one it uses that renderer.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class UpgradeLevel : MonoBehaviour
{
    public Material[] colorMaterial;
    public Renderer[] carMesh;
    void OnEnable()
    {
        if (carMesh.Length > 1)
        {
            // The colour index comes from carColor[currentCar], so each car keeps its own colour.
            carMesh[DataManager.Instance.persistentObject.currentUpgrade].sharedMaterial = colorMaterial[DataManager.Instance.persistentObject.carColor[DataManager.Instance.currentCar]];
        }
        else
        {
            carMesh[0].sharedMaterial = colorMaterial[DataManager.Instance.persistentObject.carColor[DataManager.Instance.currentCar]];
        }
    }
}
