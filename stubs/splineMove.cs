// Stand-in for the spline mover package's mover (not its code): it keeps only whether it is paused.
using System.Collections;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public bool paused;

		/// <summary>Stops moving; after seconds it goes on by itself, with 0 only on Resume.</summary>
		public void Pause(float seconds)
		{
			paused = true;
			if (seconds > 0) StartCoroutine(ResumeAfter(seconds));
		}

		public void Resume()
		{
			paused = false;
		}

		IEnumerator ResumeAfter(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Resume();
		}
	}
}
