// Stand-in for the touch controls package's touchpad (not its code): it only says when it is set up.
using UnityEngine;

namespace CnControls
{
	public class Touchpad : MonoBehaviour
	{
		public void SetValues()
		{
			Debug.Log("touchpad set up on " + gameObject.name);
		}
	}
}
