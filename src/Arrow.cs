using UnityEngine;

public class Arrow : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
	     
	}

    void OnEnable()
    {

           LevelObject.Objective_Complete +=objectiveCallBack;
        
    }

	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            Vector3 towardPos = target.position;
            transform.LookAt(new Vector3(towardPos.x, transform.position.y, towardPos.z));
        }
	}

    void objectiveCallBack(GameObject obj)
    {

          Debug.Log("Arrow :"+obj.name+" Obj Class:"+obj.GetComponent<LevelObject>().GetType());
       
        if (obj != null)
        {
            string  className = obj.GetComponent<LevelObject>().GetType().Name;
            switch (className)
            {
                case "PickPointObjective":
                    GameObject temp ;
                    temp = (obj.GetComponent<PickPointObjective>()).next;
                    if (temp != null)
                    {
                        target = temp.transform;
                    }
                     Debug.Log("PickPointObjective test");
                    break;
                case "RemoveIceObjective":
                    GameObject temp1;
                    temp1 = obj.GetComponent<RemoveIceObjective>().next;
                   
                    if (temp1 != null)
                    {
                        target = temp1.transform;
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
