/*
 * Keeps this object turned about its vertical axis toward target. When
 * LevelObject.Objective_Complete reports a finished PickPointObjective or RemoveIceObjective, it
 * moves target to that objective's next object. It subscribes to the event on enable and
 * unsubscribes on disable.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
	     
	}

    void OnEnable()
    {

           // Paired with the removal in OnDisable, so re-enabling never adds the handler twice.
           LevelObject.Objective_Complete +=objectiveCallBack;
        
    }

	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            Vector3 towardPos = target.position;
            // Uses this object's own height as the look point, so only yaw changes and the arrow
            // stays level.
            transform.LookAt(new Vector3(towardPos.x, transform.position.y, towardPos.z));
        }
	}

    void objectiveCallBack(GameObject obj)
    {

          Debug.Log("Arrow :"+obj.name+" Obj Class:"+obj.GetComponent<LevelObject>().GetType());
       
        if (obj != null)
        {
            string  className = obj.GetComponent<LevelObject>().GetType().Name;
            // Matches the exact runtime type name; any other LevelObject type, including
            // subclasses with other names, leaves target unchanged.
            switch (className)
            {
                case "PickPointObjective":
                    GameObject nextStop ;
                    nextStop = obj.GetComponent<PickPointObjective>().next;
                    // A null next keeps the current target, so the arrow keeps pointing at the
                    // last completed stop.
                    if (nextStop != null)
                    {
                        target = nextStop.transform;
                    }
                     Debug.Log("PickPointObjective test");
                    break;
                case "RemoveIceObjective":
                    GameObject nextObjective;
                    nextObjective = obj.GetComponent<RemoveIceObjective>().next;
                   
                    if (nextObjective != null)
                    {
                        target = nextObjective.transform;
                    }
                	 Debug.Log("RemoveIceObjective test");
                    break;
                default:

                    break;
            }
        }
  
    }

    void OnDisable() {
           LevelObject.Objective_Complete -=objectiveCallBack;
    }
}
