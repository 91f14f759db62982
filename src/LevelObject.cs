/*
 * An objective marker that raises static events carrying its own GameObject. Objective_triggered
 * fires when any collider enters its trigger, and Objective_Complete fires when ObjectiveCompleted
 * is called. Because the events are static, every subscriber hears every objective.
 */
using UnityEngine;
/// <summary>
/// an objective of a level - it raises events when it is triggered and when it is completed.
/// 
/// </summary>
public class LevelObject : MonoBehaviour {
	public bool isLastObjective=false;
	public static event System.Action<GameObject> Objective_triggered;
	public static event System.Action<GameObject> Objective_Complete;

	public bool destroyOnAchievement=true;
	

	public string ObjectiveText ="test objective text";
	// Use this for initialization
	void Start () {
		Debug.Log ("LevelObject Start() called");
	}
	

	public void OnTriggerEnter(Collider collidedObject)
	{
		Debug.Log ("LevelObject -->OnTriggerEnter() called Collided Object" + collidedObject.name);
		// The null check skips raising the event when nothing is subscribed, since invoking a null
		// event would throw.
		if (Objective_triggered != null)
		{
			Objective_triggered(gameObject);
		}
		}
	public void ObjectiveCompleted()
	{
		Debug.Log ("LevelObject --> ObjectiveCompleted()");
		
		if (Objective_Complete != null)
		{
			Objective_Complete(gameObject);
		}

	}

	
	
}
