using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{

		// The target we are following
		[SerializeField]
		private Transform target;
		// the height we want the camera to be above the target
		[SerializeField]
		private float height = 5.0f;
		/// <summary>
		/// Both damping values default to 0. At 0 the lerp factor is 0, so the camera never turns
		/// or changes height unless these are set in the inspector.
		/// </summary>
		[SerializeField]
		private float rotationDamping;
		[SerializeField]
		private float heightDamping;

        [SerializeField]
        private float distance = 10.0f;

        void Start() { }


		/// <summary>
		/// LateUpdate runs after the target has moved this frame.
		/// </summary>
		void LateUpdate()
		{
			// Early out if we don't have a target
			if (!target)
				return;

            
            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			// The lerp factor is damping times deltaTime. With damping 2 at 60 fps, each frame
			// closes about 3% of the gap.
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
		
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // The offset uses only the damped yaw, so the target's pitch and roll never tilt the
            // camera's position.
            transform.position -= currentRotation * Vector3.forward * distance;
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            // Always look at the target    
            transform.LookAt(target);
        }
    }
}
