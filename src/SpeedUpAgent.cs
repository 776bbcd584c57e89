/*
 * When an object named "Agent" or "Agent_bomber" enters, the assigned Agent's AI is set to its run
 * speed and stops patrolling, whichever object entered.
 */
using UnityEngine;

public class SpeedUpAgent : MonoBehaviour {
    public GameObject Agent;
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
        if( other.gameObject.name.Equals("Agent") || other.gameObject.name.Equals("Agent_bomber"))
        {
            Agent.GetComponent<AI>().SetSpeed(Agent.GetComponent<AI>().runSpeed);
            Agent.GetComponent<AI>().walkOnPatrol = false;
        }
        
    }
}
