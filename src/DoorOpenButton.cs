using UnityEngine;

/// <summary>
/// Swaps the player's car for a bus at a station when its DialogButton is pressed. Start subscribes
/// to TouchDown_Click_Event. On a press, name decides between "Pick" and "Drop": the car is hidden,
/// the bus at CarSelectionScript.selectedBus is moved to station1, and the matching bus is
/// activated. The hidden fields are not set in the inspector, so other code must assign them before
/// a press.
/// </summary>
public class DoorOpenButton : MonoBehaviour
{

    public GameObject steering;
    [HideInInspector]
    public GameObject car;
    [HideInInspector]
    public GameObject[] buspick;
    [HideInInspector]
    public GameObject[] busdrop;
    [HideInInspector]
    public string name = string.Empty;
    [HideInInspector]
    public GameObject station1;

    void Start()
    {
        GetComponent<DialogButton>().TouchDown_Click_Event += DoorOpenButtonClicked;
    }
    void DoorOpenButtonClicked(GameObject button)
    {
        if (name == "Pick")
        {
            car.SetActive(false);
            buspick[CarSelectionScript.selectedBus].SetActive(true);
            buspick[CarSelectionScript.selectedBus].transform.position = station1.transform.position;
            buspick[CarSelectionScript.selectedBus].transform.rotation = station1.transform.rotation;
        }
        if (name == "Drop")
        {
            car.SetActive(false);
            busdrop[CarSelectionScript.selectedBus].transform.position = station1.transform.position;
            busdrop[CarSelectionScript.selectedBus].transform.rotation = station1.transform.rotation;
            busdrop[CarSelectionScript.selectedBus].SetActive(true);
        }
        // Runs whatever name holds, even when it matches neither mode.
        car.rigidbody.isKinematic = false;

        button.SetActive(false);
    }
}
