/*
 * Collects its child objects as objectives on Start and listens to LevelObject's static completion
 * event while enabled. The event is static, so every enabled Level hears every objective's
 * completion, not only its own. levelCompleted raises levelCompletedEvent with this level's
 * object, which LevelManager subscribes to.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public static event System.Action<GameObject> levelCompletedEvent;

	public GameObject[] objectives;

	// Use this for initialization
	protected void Start () {
		Debug.Log ("Level--> Start ()");
		initilize();
	
	}

	void OnEnable()
	{
	
		LevelObject.Objective_Complete += new System.Action<GameObject>(objectiveCallBack);
	}

	void initilize()
	{
		Debug.Log ("Levels Are being initilized");

		// Child order sets objective order, and LevelManager points the arrow at index 0.
		objectives= new GameObject[transform.childCount];
		
		for(int i=0;i<transform.childCount;i++)
		{
			objectives[i]=transform.GetChild (i).gameObject;

		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	protected virtual void objectiveCallBack(GameObject obj)
	{
		Debug.Log ("Level--> objectiveCallBack ");
		LevelObject currentObjective = obj.GetComponent<LevelObject>();

		if(currentObjective.destroyOnAchievement)
		{
			Debug.Log("now Destroy the objective");
		}


	}

	protected virtual void levelCompleted()
	{
		if (levelCompletedEvent != null)
		{
			levelCompletedEvent(gameObject);
		}
	}

	void OnDisable()
	{
		// Removing a freshly made delegate works because delegates for the same method on the same
		// instance compare equal.
		LevelObject.Objective_Complete -= new System.Action<GameObject>(objectiveCallBack);
	}

	
}
