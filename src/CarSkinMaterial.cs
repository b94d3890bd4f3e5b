/*
 * Switches each listed object to the material at a given index from its own list, and shows the
 * spotlight only for index 2.
 */
using System;
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour
{
    
    public GameObjectMaterial[] objects;
    public GameObject spotLight;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setMaterial(int index)
    {
        foreach (var obj in objects)
        {
            obj.setMaterial(index);
        }
        spotLight.SetActive(index == 2);
    }




    [Serializable]
    public class GameObjectMaterial
    {
        public GameObject gameObject;
        public Material[] materials;

        public void setMaterial(int index)
        {
            // Assigning material gives this renderer its own material instance instead of changing
            // the shared asset.
            gameObject.GetComponent<Renderer>().material = materials[index];
        }
    }
}
