// Stand-in for the FPS framework's scripts (not its code): only the members that the gameplay
// scripts use.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public bool crosshairEnabled;
}

public class InputControl : MonoBehaviour
{
	public bool selectWeap5Press, selectWeap7Press;
}

public class AI : MonoBehaviour
{
	public int factionNum;
	public float runSpeed;
	public bool walkOnPatrol = true;

	/// <summary>The NPC moves at this speed through its NavMeshAgent.</summary>
	public void SetSpeed(float speed)
	{
		GetComponent<NavMeshAgent>().speed = speed;
	}
}

public class WeaponBehavior : MonoBehaviour
{
	/// <summary>The sniper's target is down: the level completes.</summary>
	public void NpcDies_custom()
	{
		GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().Agent_level_complete_dailoug();
	}
}
