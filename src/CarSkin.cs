/*
 * Paints every renderer in carMesh with one shared material picked by index. Setting index applies
 * it at once, and enabling takes the index from currentCar.
 */
using UnityEngine;

public class CarSkin : MonoBehaviour
{
    public Material[] colorMaterial;
    public Renderer[] carMesh;

    private int _index;
    public int index
    {
        get
        {
            return _index;
        }
        set
        {
            _index = value;
            foreach (var mesh in carMesh)
            {
                mesh.sharedMaterial = colorMaterial[_index];
            }
        }
    }


    void OnEnable()
    {
        index = DataManager.Instance.currentCar;

    }

}
