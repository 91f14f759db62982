/*
 * Turns a set of lights on when the weather is night or foggy night. Start switches them all off
 * and then applies the current state. The handler added in OnEnable and removed in OnDisable
 * reacts to later state changes.
 */
using UnityEngine;
using System;

public class LightSwitcher : MonoBehaviour {

    public GameObject[] LightsToTurnOn;
	// Use this for initialization
	void Start () {

        for (int i = 0; i < LightsToTurnOn.Length; i++)
        {
            LightsToTurnOn[i].SetActive(false);
        }

        changeLightState(Environment.CurrentEnvironment);
	}
    void OnEnable()
    {
        Environment.EnvoirnmentStateChangeEvent += new Action<Environment.EnvironmentStates>(changeLightState);
    }
	// Update is called once per frame
	void Update () {
	}

    private void changeLightState(Environment.EnvironmentStates state)
    {
        Debug.Log("Current Env: " + Environment.CurrentEnvironment);

        // Reads the static current state rather than the argument, and only ever turns lights on.
        if (Environment.CurrentEnvironment == Environment.EnvironmentStates.night || Environment.CurrentEnvironment == Environment.EnvironmentStates.nightFoggy)
        {
            for (int i = 0; i < LightsToTurnOn.Length; i++)
            {
                LightsToTurnOn[i].SetActive(true);
            }
        }
    }
    void OnDisable()
    {
        Environment.EnvoirnmentStateChangeEvent -= new Action<Environment.EnvironmentStates>(changeLightState);
    }
}
