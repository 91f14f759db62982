using UnityEngine;

public class boxscript : MonoBehaviour {
    public LevelManager levels;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}  void OnCollisionEnter(Collision collision) {
		if(collision.collider.tag != "SnowTruck") { 
			print("HELLO"); 
			print (collision.collider.name); 
			levels.levelFailed(gameObject);
		}
		
		
	}
}
