/*
 * Shows a building as a stack of floor objects switched on from the bottom up, with two optional
 * effects spawned at the top floor.
 */
using UnityEngine;

public class BuildingScript : MonoBehaviour
{
    public GameObject[] buildingFloors = new GameObject[8];

    void Start()
    {
    }

    public void ShowBuilding(int totalFloors, ParticleSystem fx_1, ParticleSystem fx_2)
    {
        ResetBuilding();
        if(totalFloors < 0)
        {
            return;
        }

        // Inclusive bound: totalFloors is the top floor's index, so 2 shows three floors.
        for(int i=0; i <= totalFloors; i++)
        {
            buildingFloors[i].gameObject.SetActive(true);
        }

        // Effects spawn only when both are given; each is parented to this object and destroyed
        // after two seconds.
        if(fx_1 && fx_2)
        {
            ParticleSystem go_fx_1 = GameObject.Instantiate(fx_1, buildingFloors[totalFloors].transform.position, Quaternion.identity, transform);
            ParticleSystem go_fx_2 = GameObject.Instantiate(fx_2, buildingFloors[totalFloors].transform.position, Quaternion.identity, transform);
            GameObject.Destroy(go_fx_1.gameObject, 2.0f);
            GameObject.Destroy(go_fx_2.gameObject, 2.0f);
        }
    }

    public void ResetBuilding()
    {
        // Turns off the first NO_MODULES floors.
        for(int i=0; i < DataConsts.NO_MODULES; i++)
        {
            buildingFloors[i].gameObject.SetActive(false);
        }
    }
}
