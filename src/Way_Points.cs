/*
 * Moves this object along the nodes of a PathWay by turning toward the current target node and
 * stepping along its own forward axis, and plays a run animation chosen by the object's name.
 * Start, setNewPath and setCustomStartNode set the node index and target. Movement happens only
 * while follow is true, and only setCustomStartNode turns it on. checkAndChangeNextNode moves to
 * the next node, or wraps to the first on circular paths.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {

	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	Transform currentNodeTrasform;
	public bool isCustomStart;
	bool follow=true;



	void Start () {
		// Movement stays off unless isCustomStart makes setCustomStartNode turn follow on.
		follow = false ;
		Debug.Log ("TrainWayPointFollow starts");
		 
		if (isCustomStart) {
			setCustomStartNode (objectToMoveTowards.gameObject);
				} else {
					currentNodeTrasform = path.nodes [currentNodeIndex].transform;
				}
		}

	// Update is called once per frame
	void Update () {

		if (!path.isCircular) {
			// On a non-circular path, coming within 2 units of the last node disables this
			// component, which ends all Update work, animation included.
			if (path.nodes.Length-1 == currentNodeIndex && (transform.position - path.nodes[currentNodeIndex].position).magnitude<2) {
				this.gameObject.GetComponent<Way_Points>().enabled = false;
			}


		}
		// The animation is picked each frame by the exact GameObject name, so names not listed
		// here play nothing.
		if (gameObject.name.Equals ("LION") || gameObject.name.Equals ("BEAR") ||gameObject.name.Equals ("HIPPOPOTAMUS"))  {
			gameObject.animation.Play ("run");
		}
		else if(gameObject.name.Equals ("Deer")){ 
			gameObject.animation.Play ("RunLoop");	
		} 
		else if(gameObject.name.Equals ("ZEBRA")){ 
			gameObject.animation.Play ("galop");	
		}
		else if(gameObject.name.Equals ("cheetahh")){ 
			gameObject.animation.Play ("Slow Run");	
		} 
		else if(gameObject.name.Equals ("panther")){ 
			gameObject.animation.Play ("Slow Run");	
		} 
		else if(gameObject.name.Equals ("ELEPHANT")){ 
			gameObject.animation.Play ("ambleTuskAttack");	
		} 
		else if(gameObject.name.Equals ("Wolf")){ 
			gameObject.animation.Play ("Run");	
		} 
		else if(gameObject.name.Equals ("Fox")){ 
			gameObject.animation.Play ("run_fast");	
		}
		


		if (follow)
				{
				// Clamp01 limits the Slerp fraction to 1, which snaps straight to the target
				// direction.
				float rotSpeed = Mathf.Clamp01 (turnSpeed * Time.deltaTime);

				// the second argument, upwards, defaults to Vector3.up
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (objectToMoveTowards.position - transform.position), rotSpeed);
				// With speed 30 and a deltaTime of 0.02 the step is 0.6 units, while speed 60
				// would clamp to 1, so the step is never more than one unit per frame.
				float moveSpeed = Mathf.Clamp01 (speed * Time.deltaTime);

				transform.position += transform.forward * moveSpeed;

				Debug.DrawLine (transform.position, objectToMoveTowards.position, Color.cyan);

				checkAndChangeNextNode ();

				}

			}



	void checkAndChangeNextNode()
	{
		bool reached = (transform.position - path.nodes[currentNodeIndex].transform.position ).magnitude<2;
		if(reached && currentNodeIndex < path.nodes.Length-1) {
			currentNodeIndex ++;
			objectToMoveTowards =path.nodes [currentNodeIndex];

		}
		else if(reached && path.isCircular && path.nodes.Length-1==currentNodeIndex) {
			currentNodeIndex=0;
			objectToMoveTowards=path.nodes[currentNodeIndex];
			currentNodeTrasform=path.nodes[currentNodeIndex].transform;

		}
	}

	public void setNewPath (PathWay path_)
		{

			Debug.Log ("setting New Path for" + gameObject.name);
			path = path_;
			currentNodeIndex = 0;
			objectToMoveTowards = path.nodes [currentNodeIndex];
			currentNodeTrasform = path.nodes [currentNodeIndex].transform;
		
			// After a new path is set, movement stops until setCustomStartNode runs again.
			follow = false;

		}

		public void setCustomStartNode(GameObject customStartNode)
		{
			Debug.Log ("setting new path with custom node");
			// Nodes are matched by name. If none matches, the index and target stay the same, but
			// follow is still set to true.
			for (int i=0; i<path.nodes.Length; i++) {
					if (customStartNode.name == path.nodes [i].name) {
							Debug.Log ("---->customNodeIndex:" + i);
							currentNodeIndex = i;
						objectToMoveTowards=path.nodes[i];
						currentNodeTrasform =objectToMoveTowards.transform;
							break;


					}


				}
			follow = true;
		}



}
