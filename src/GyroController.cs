/*
 * Moves this object around its parent based on the device gravity, keeping its current distance
 * and always looking at the parent. Gravity x and y are clamped, z is rebuilt so the direction has
 * unit length, and the object moves only when that direction turns by more than mInvalidAngle
 * degrees.
 */
using UnityEngine;

public class GyroController : MonoBehaviour {


	private Gyroscope gyro;
	private Transform mTarget;
	private float mDistance;

	private float mInvalidAngle = 0.5f;

	private Vector3 mDirection = Vector3.zero;
	private Vector3 mGravity = new Vector3(-0.13f, -1f, 0);

	private Vector3 mLastDirection = Vector3.zero;

    private float maxX = 0.4f;
    private float maxY = 0.2f;

    private int updateFrame = 1;
	// Use this for initialization
	void Start () {
		mTarget = transform.parent;
		gyro = Input.gyro;
		if (gyro != null)
		{
			gyro.enabled = true;
		}
	}

	void OnEnable()
	{
		if (gyro != null)
		{
			gyro.enabled = true;
		}
	}

	void OnDisable()
	{
		if (gyro != null)
		{
			gyro.enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {

		if (gyro == null || mTarget==null)
		{
			return;
		}
		if (Time.frameCount % updateFrame == 0)
		{
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// y is remapped before clamping: a gravity y of -1 becomes (−0.5)·−0.5 = 0.25,
				// then is clamped to 0.2; on other platforms the initial value is used.
				mGravity = new Vector3(gyro.gravity.x, ((gyro.gravity.y + 0.5f) * -0.5f), gyro.gravity.z);
			}

	        if (mGravity.x > maxX)
	        {
                mGravity.x = maxX;
	        }
            else if (mGravity.x < -maxX)
	        {
                mGravity.x = -maxX;
	        }

	        if (mGravity.y > maxY)
	        {
                mGravity.y = maxY;
	        }
            else if (mGravity.y < -maxY)
	        {
                mGravity.y = -maxY;
	        }
			mDirection = mGravity;

			// Normalizing uses the gravity's z as well, so a large z shrinks x and y before z is
			// recomputed below.
			if (mDirection.sqrMagnitude > 1)
			{
				mDirection.Normalize();
			}
			// With x = -0.13 and y = -0.2 the result is sqrt(0.9431), about 0.971.
			mDirection.z = Mathf.Sqrt(1 - mDirection.x * mDirection.x - mDirection.y * mDirection.y);

			float angle = Vector3.Angle(mDirection, mLastDirection);
			mDistance = Vector3.Distance(this.transform.position, mTarget.position);
			// A zero last direction means first run, so the object is always placed once.
			if (angle > mInvalidAngle || mLastDirection == Vector3.zero)
			{
				Vector3 forward = mTarget.position - mDirection * mDistance;
				this.transform.position = forward;
				this.transform.LookAt(mTarget);
				mLastDirection = mDirection;
			}
		}
	}
}
