/*
 * Shows the car-entry button while a Player-tagged collider is inside this trigger and hides it on
 * exit. Entry checks the root object's tag, while stay and exit check the collider's own tag.
 */
using UnityEngine;

public class Get_Inside_The_Car : MonoBehaviour 
{
	public GameObject getInsideCar_button;


	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag.Equals("Player"))
		{
			getInsideCar_button.SetActive(true);
			
		}
		
	}
	
	void OnTriggerStay(Collider col)
	{
		if(col.transform.tag.Equals("Player"))
		{
			getInsideCar_button.SetActive(true);
			
		}
		
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.transform.tag.Equals("Player"))
		{
			getInsideCar_button.SetActive(false);
			
		}
	}

}
