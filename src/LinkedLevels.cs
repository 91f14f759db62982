/*
 * Tracks which objective of a chain is current. Each completed objective advances
 * currentNodeIndex, and the last one sets it to -1 and completes the level. getCurrentObjective
 * returns the objective at that index, or null.
 */
using System;
using UnityEngine;

public class LinkedLevels : Level {

    private GameObject currentNode;
    private int currentNodeIndex;
	// Use this for initialization
	void Start () {
        UnityEngine.Debug.Log("LinkedLevels --> Start ()");
        base.Start();

	}
	
	// Update is called once per frame
	void Update () {
    }

    protected override void objectiveCallBack(GameObject obj)
    {
        UnityEngine.Debug.Log("LinkedLevels--> objectiveCallBack objective:" + obj.name);
        LevelObject l = obj.GetComponent<LevelObject>();
        if (l.isLastObjective)
        {
            UnityEngine.Debug.Log("LinkedLevels --> Last objective");
            // -1 marks the chain as done, so getCurrentObjective then returns null; levelCompleted
            // runs before the base callback.
            currentNodeIndex = -1;
            base.levelCompleted();
        }
        else
        {
            currentNodeIndex++;    
        }
        base.objectiveCallBack(obj);
    }

    public GameObject getCurrentObjective()
    {
        Debug.Log("Current Index Value" + currentNodeIndex);
        if (currentNodeIndex >= 0 && objectives[currentNodeIndex] != null)
            return objectives[currentNodeIndex];

        return null;
    }
}
