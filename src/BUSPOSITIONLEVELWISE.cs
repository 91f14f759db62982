/*
 * Each time it is enabled, moves the four bus objects onto a start marker chosen by the saved
 * "level" preference: pos1 for level 3, pos2 for 4 and 7, and pos4 for 5, 6, 8 and 10. Levels 6
 * and 10 also take pos4's rotation. Other levels leave the buses where they are. bus must hold at
 * least four entries.
 */
using UnityEngine;

public class BUSPOSITIONLEVELWISE : MonoBehaviour
{
    public GameObject pos1, pos2, pos3, pos4;
    public GameObject[] bus;
    // Use this for initialization
    void OnEnable()
    {
        Debug.Log("hellcjdsiohci");
        // PlayerPrefs.GetInt returns 0 when the key is missing, and 0 matches no branch.
        int level = PlayerPrefs.GetInt("level");
        if (level == 3)
        {
            bus[0].transform.position = pos1.transform.position;
            bus[1].transform.position = pos1.transform.position;
            bus[2].transform.position = pos1.transform.position;
            bus[3].transform.position = pos1.transform.position;

        }
        if (level == 4|| level ==7)
        {
            Debug.Log(level);
            bus[0].transform.position = pos2.transform.position;
            bus[1].transform.position = pos2.transform.position;
            bus[2].transform.position = pos2.transform.position;
            bus[3].transform.position = pos2.transform.position;
            // "Truck" is read as a 1-based index, so it must lie between 1 and bus.Length; e.g.
            // Truck 2 logs bus[1]'s name.
            Debug.Log(bus[PlayerPrefs.GetInt("Truck")-1].name);

                
        }
        if (level == 5 || level == 8 || level == 6||level==10)
        {
            Debug.Log(level);
            bus[0].transform.position = pos4.transform.position;
            bus[1].transform.position = pos4.transform.position;
            bus[2].transform.position = pos4.transform.position;
            bus[3].transform.position = pos4.transform.position;
            Debug.Log(bus[PlayerPrefs.GetInt("Truck") - 1].name);

                
        }
        // Levels 6 and 10 were already moved to pos4 above; this adds only its rotation.
        if(level==10||level==6)
        {
            bus[0].transform.rotation = pos4.transform.rotation;
            bus[1].transform.rotation = pos4.transform.rotation;
            bus[2].transform.rotation = pos4.transform.rotation;
            bus[3].transform.rotation = pos4.transform.rotation;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
