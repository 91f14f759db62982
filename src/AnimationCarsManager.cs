/*
 * Holds an inspector-assigned array of car objects; Start does nothing.
 */
using UnityEngine;

public class AnimationCarsManager : MonoBehaviour {

    public GameObject[] Cars;

    // Use this for initialization
    void Start () {
    }
}
