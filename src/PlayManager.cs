/*
 * Switches between on-foot and vehicle mode from the flag j, where true means vehicle mode. Update
 * reapplies the mode every frame, toggling the player objects, the vehicle, its camera and the two
 * canvases, and keeps players[2] and the vehicle at the same pose. players needs at least three
 * entries.
 */
using UnityEngine;

public class PlayManager : MonoBehaviour
{
    public GameObject[] players;
    public GameObject vehicle;
    public GameObject vehicleCam;
    public bool j;
    public GameObject vehicleCanvess;
    public GameObject FPSCanves;
    
    


    // Start is called before the first frame update
    void Start()
    {
        FPSOn(j);
    }

    // Update is called once per frame
    void Update()
    {

        if (j == false)
        {
            for (int i = 0; i < players.Length; i++)
            {

                players[i].gameObject.SetActive(true);

            }

            vehicle.gameObject.SetActive(false);
            vehicleCam.gameObject.SetActive(false);
            vehicleCanvess.gameObject.SetActive(false);
            FPSCanves.gameObject.SetActive(true);

            // While on foot the vehicle follows players[2], and in vehicle mode players[2] follows
            // the vehicle, so whichever one is activated appears where the other was.
            vehicle.transform.position = players[2].transform.position;
            vehicle.transform.rotation = players[2].transform.rotation;


        } else if (j == true)
        {
            for (int i = 0; i < players.Length; i++)
            {

                players[i].gameObject.SetActive(false);

            }

            vehicle.gameObject.SetActive(true);
            vehicleCam.gameObject.SetActive(true);
            vehicleCanvess.gameObject.SetActive(true);
            FPSCanves.gameObject.SetActive(false);


            players[2].transform.position = vehicle.transform.position;
            players[2].transform.rotation = vehicle.transform.rotation;
        }
      
    }

    /// <summary>
    /// Only sets j; the objects change on the next Update.
    /// </summary>
    public void FPSOn(bool vehicleMode)
    {
        j = vehicleMode;

    }

    public void VehicleOn () 
    {
        

        
    }
}
