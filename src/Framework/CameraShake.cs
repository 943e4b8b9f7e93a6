/*
 * Shakes a camera without moving its transform. Every frame, DoShaking overrides
 * Camera.worldToCameraMatrix with a sine and cosine position and rotation offset on top of the
 * transform's view. Each full cycle scales both strengths down by the decay factor. This continues
 * until the cycle count runs out or a strength falls to the minimum, and then StopAndDestroy
 * resets the matrix and removes the component. Awake stops any earlier instance, so only one shake
 * runs at a time, and each component shakes once before removing itself.
 */
namespace Framework
{
    using UnityEngine;

    /// <summary>
    /// 震动效果
    /// </summary>
    public class CameraShake : MonoBehaviour
    {
        internal class ShakeState
        {
            internal readonly Vector3	mStartPosition;
            internal readonly Quaternion	mStartRotation;
            internal Vector3		mShakePosition;
            internal Quaternion	mShakeRotation;
            internal ShakeState(Vector3 position, Quaternion rotation)
            {
                mStartPosition = position;
                mStartRotation = rotation;
                mShakePosition = position;
                mShakeRotation = rotation;
            }
        }

        private const float mMinShakeValue = 0.001f;
        private const float mMinRotationValue = 0.001f;
        private Camera mCam;
        private Transform mCachedTransform;

        private static CameraShake mInstance = null;

        /// <summary>震动方向幅度.</summary>
        public Vector3 mDirectionDistance = new Vector3(0f, 0f, 0f);
        /// <summary>旋转幅度.</summary>
        public Vector3 mRotationDistance = new Vector3(1f, 0.5f, 0f);

        /// <summary>震动强度.</summary>
        public float mSpringStrength = 0.3f;
        /// <summary>旋转强度.</summary>
        public float mRotationStrength = 1f;

        /// <summary>
        /// The number of full cycles the default shake runs; each cycle ends with one decay step.
        /// </summary>
        public int mShakeDecayTimes = 3;

        /// <summary>运做速率.</summary>
        public float mSpeed = 50;
        /// <summary>震动衰减.</summary>
        public float mDecay = 0.2f;
        /// <summary>高速时不监测时间.</summary>
        private bool mMultiplyByTimeScale = true;
        /// <summary>是否停止震动.</summary>
        private bool mCheckForMinimumValues = true;

        [ContextMenu("Test Shake")]
        private void TestShake()
        {
            DefaultPlay();
        }

        #region Unit API
        protected void Awake()
        {
            if (mInstance != null)
                mInstance.StopAndDestroy();
            mInstance = this;
            mCachedTransform = transform;
            mCam = GetComponent<Camera>();
        }

        /// <summary>
        /// Disabling the component or its GameObject ends the shake and removes the component.
        /// </summary>
        protected void OnDisable()
        {
            StopAndDestroy();
        }
        #endregion

        #region Self API
        /// <summary>
        /// 按照默认设置来进行震动
        /// </summary>
        public void DefaultPlay()
        {
            // Stopping first keeps two shake coroutines from writing the camera matrix at the same
            // time.
            ShakeStop();
            StartCoroutine(DoShaking(mShakeDecayTimes, mDirectionDistance, mSpringStrength, mRotationDistance
                                     , mRotationStrength, mSpeed, mDecay, mMultiplyByTimeScale));
        }
        /// <summary>
        /// 需要特殊化做一些震动效果的时候
        /// </summary>
        public void ShakePaly(float decayTimes, Vector3 directionDistance, float springStrength, Vector3 rotationDistance, float rotationStrength,
                              float speed, float decay, bool multiplyByTimeScale)
        {
            ShakeStop();
            StartCoroutine(DoShaking(decayTimes, directionDistance, springStrength, rotationDistance, rotationStrength, speed, decay, multiplyByTimeScale));
        }

        private System.Collections.IEnumerator DoShaking(float decayTimes, Vector3 directionDistance, float springStrength, Vector3 rotationDistance
                                                         , float rotationStrength, float speed, float decay, bool multiplyByTimeScale)
        {
            Vector3 seed = Random.insideUnitSphere;
            // Picks a sign per axis for this shake: a component of the random point above 0.5
            // gives +1, and anything else gives -1.
            float modX = seed.x > 0.5f ? 1 : -1, modY = seed.y > 0.5f ? 1 : -1, modZ = seed.z > 0.5f ? 1 : -1;
            float startTime = Time.time;
            // Amplitudes are multiplied by the time scale at the start of the shake, so a shake
            // started at timeScale 0 has no amplitude. Time.time is scaled too, so slow motion
            // also slows each cycle.
            float scale = multiplyByTimeScale ? Time.timeScale : 1f;
            //设置默认值
            ShakeState state = new ShakeState(mCachedTransform.position, mCachedTransform.rotation);
            if (mCam != null)  {
                //震动衰减
                while (decayTimes > 0) {
                    //检查震动是否越界
                    if (mCheckForMinimumValues)  {
                        // Ends early once a strength that matters has decayed to 0.001 or below. A
                        // spring strength of exactly zero is not checked, so rotation-only shakes
                        // keep running.
                        if (rotationDistance.sqrMagnitude != 0f && rotationStrength <= mMinRotationValue) {
                            break;
                        }

                        if (directionDistance.sqrMagnitude != 0f && springStrength != 0 && springStrength <= mMinShakeValue) {
                            break;
                        }
                    }
                    //初始化震动幅度 = 总的震动强度 x 震动方向幅度 x 运做速率
                    float singleDis = ( Time.time - startTime ) * speed;

                    // The phase is the time since the cycle began multiplied by speed, so at speed
                    // 50 one 2π cycle lasts about 0.126 s. Position uses sin, cos, sin and
                    // rotation uses cos, sin, cos per axis, which puts them a quarter cycle apart.
                    state.mShakePosition = new Vector3(
                        modX * Mathf.Sin(singleDis) * (directionDistance.x * springStrength * scale),
                        modY * Mathf.Cos(singleDis) * (directionDistance.y * springStrength * scale),
                        modZ * Mathf.Sin(singleDis) * (directionDistance.z * springStrength * scale));

                    state.mShakeRotation = Quaternion.identity * Quaternion.Euler(
                        modX * Mathf.Cos(singleDis) * (rotationDistance.x * rotationStrength * scale),
                        modY * Mathf.Sin(singleDis) * (rotationDistance.y * rotationStrength * scale),
                        modZ * Mathf.Cos(singleDis) * (rotationDistance.z * rotationStrength * scale));
                    Quaternion camRot = GetAvgRotation(state);
                    NormalizeQuaternion(ref camRot);
                    // The z scale of -1 is needed because camera space looks down negative z while
                    // the transform's local space looks down positive z. Multiplying by
                    // worldToLocalMatrix then applies the offset in camera space.
                    Matrix4x4 m = Matrix4x4.TRS(state.mShakePosition, camRot, new Vector3(1f, 1f, -1f));
                    //转化为场景矩形
                    mCam.worldToCameraMatrix = m * mCachedTransform.worldToLocalMatrix;
                    //检查震动循环是否完成 [1周期是360度]
                    if (singleDis > 2f * Mathf.PI)
                    {
                        //震动衰减
                        startTime = Time.time;
                        // The default decay of 0.2 takes a spring strength of 0.3 to 0.24, then to
                        // 0.192. Decay is clamped to 0..1, so strengths never grow or change sign.
                        springStrength *= (1 - Mathf.Clamp01(decay));
                        rotationStrength *= (1 - Mathf.Clamp01(decay));
                        decayTimes--;
                    }
                    yield return 1;
                }
            }
            StopAndDestroy();
        }

        private void ResetState()
        {
            // Hands control of the view matrix back to the camera's transform.
            mCam.ResetWorldToCameraMatrix();
        }

        private Quaternion GetAvgRotation(ShakeState state)
        {
            Quaternion result = state.mShakeRotation;
            // Normalizes a copy of the rotation, or leaves it unchanged when its length is near
            // zero. NormalizeQuaternion then divides by the length again.
            float num = Mathf.Sqrt(result.x * result.x + result.y * result.y +
                                    result.z * result.z + result.w * result.w);
            if (num > 0.0001f)
            {
                result.x /= num;
                result.y /= num;
                result.z /= num;
                result.w /= num;
            }
            else
            {
                result = state.mShakeRotation;
            }
            return result;
        }

        // Normalize quaternion to unit quaternion.
        private void NormalizeQuaternion(ref Quaternion q)
        {
            float norm = 0f;
            for (int x = 0; x < 4; x++)
                norm += q[x] * q[x];
            float normFactor = 1f / Mathf.Sqrt(norm);
            for (int x = 0; x < 4; x++)
                q[x] *= normFactor;
        }

        public void ShakeStop()
        {
            StopAllCoroutines();
            ResetState();
        }

        public void StopAndDestroy()
        {
            ShakeStop();
            // Destroy removes the component at the end of the frame, so after a finished shake the
            // component must be added again before the next shake.
            Destroy(this);
        }
        #endregion
    }
}
