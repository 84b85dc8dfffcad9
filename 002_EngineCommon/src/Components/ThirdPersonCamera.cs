/*
 * Orbits a camera around a target. Each frame the look point, view direction and zoom distance are
 * advanced separately, and the camera is placed ZoomValue units behind the look point along that
 * direction. The direction is a pitched form of a proxy's horizontal forward, reached through an
 * accelerate, cruise and decelerate profile that is re-planned whenever the target direction
 * changes. The look point either snaps to the target or follows it only outside a screen band, and
 * zoom velocity decays before the distance is clamped.
 */
using System;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.App;
namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Camera/ThirdPersonCamera")]
    [ExecuteInEditMode]
    public sealed class ThirdPersonCamera : CameraBase
    {
        //可以锁定一个物体
        public Transform LookAtTarget;

        /// <summary>
        /// Its forward, flattened onto the ground plane, sets the yaw. Start fills it with this
        /// transform, so YawAngle is read only when it is null.
        /// </summary>
        public Transform DirectionProxy;

        public float YawAngle = 0.0f;

        /// <summary>
        /// Degrees the view tilts down from horizontal; 45 looks halfway between level and straight
        /// down.
        /// </summary>
        public float PitchAngle = 45.0f;

        /// <summary>
        /// False snaps the look point to the target every frame; true moves it only while the
        /// target is outside a centred screen band.
        /// </summary>
        public bool MoveFreeRect = false;

        /// <summary>
        /// Half the band width as a screen fraction: 0.2 gives x from 0.3 to 0.7.
        /// </summary>
        public float MoveFreeWidth = 0.2f;

        public float MoveFreeHeight = 0.2f;

        /// <summary>
        /// Used only with MoveFreeRect. deltaTime times this is capped at 1, so with 100 any frame
        /// longer than 0.01 s uses the whole gap as its step.
        /// </summary>
        public float MoveAcceleration = 100.0f;

        public float RotateAcceleration = 180.0f;

        /// <summary>
        /// Camera distance back from the look point, clamped to ZoomMin..ZoomMax every frame.
        /// </summary>
        public float ZoomValue = 20.0f;

        public float ZoomMovement = 0.0f;

        public float ZoomSpeed = 1.0f;

        public float ZoomAttenuation = 1.0f;

        public float ZoomMin = 2.0f;

        public float ZoomMax = 30.0f;

        //关联的相机
        private Camera m_Camera = null;

        //内部状态
        private Vector3 m_CurrentPosition = Vector3.zero;

        /// <summary>
        /// Current turn plan: phase durations, angle covered while accelerating, total angle and
        /// time into the plan. m_RotateCurrentSpeed carries the speed into the next plan.
        /// </summary>
        private float m_RotateCurrentSpeed = 0.0f;
        private float m_RotateElapsedTime = 0.0f;
        private float m_RotateAccTime = 0.0f;
        private float m_RotateDecTime = 0.0f;
        private float m_RotateAvgTime = 0.0f;
        private float m_RotateAccAngle = 0.0f;
        private float m_RotateTotalAngle = 0.0f;

        private Vector3 m_BeginDirection = Vector3.zero;
        private Vector3 m_CurrentDirection = Vector3.zero;
        private Vector3 m_LastTargetDirection = Vector3.zero;

        /// <summary>
        /// Passing float.MaxValue as deltaTime runs every rotation phase past its end and caps the
        /// follow factor at 1. Any nonzero ZoomMovement pushes ZoomValue to a clamp bound.
        /// </summary>
        public void Immediate()
        {
            if (LookAtTarget == null)
            {
                return;
            }

            ProcessRotation(float.MaxValue);
            ProcessMovement(float.MaxValue);
            ProcessZooming(float.MaxValue);

            Vector3 pos = m_CurrentPosition - m_CurrentDirection * ZoomValue;
            m_Camera.transform.position = pos;
            m_Camera.transform.forward = m_CurrentDirection;
        }

        void Start()
        {
            m_Camera = camera;

            //如果找不到，Unity默认找Main Camera
            if (m_Camera == null)
            {
                m_Camera = Camera.main;
            }

            if (DirectionProxy == null)
            {
                DirectionProxy = transform;
            }

            // A missing target, or this object's own transform, turns tracking off, and Update
            // then returns at once.
            if (LookAtTarget == null || LookAtTarget == m_Camera || LookAtTarget == transform)
            {
                LookAtTarget = null;
                return;
            }

            Immediate();
        }

        public void Update()
        {
            if (LookAtTarget == null)
            {
                return;
            }

            if (!Application.isPlaying)
            {
                Immediate();
            }
            else
            {
                ProcessRotation(Time.deltaTime);
                ProcessMovement(Time.deltaTime);
                ProcessZooming(Time.deltaTime);

                // Example: zoom 20 and direction (0,-0.707,0.707) put the camera at the look point
                // plus (0,14.1,-14.1).
                Vector3 pos = m_CurrentPosition - m_CurrentDirection * ZoomValue;
                m_Camera.transform.position = pos;
                m_Camera.transform.forward = m_CurrentDirection;
            }
        }

        private void ProcessMovement(float deltaTime)
        {
            Vector3 target = LookAtTarget.position;
            Vector3 diffVec3 = target - m_CurrentPosition;
            Vector3 stepSize = diffVec3 * Mathf.Min((deltaTime * MoveAcceleration), 1.0f);

            if (!MoveFreeRect)
            {
                m_CurrentPosition = target;
            }
            else
            {
                Vector3 viewPos = m_Camera.WorldToScreenPoint(LookAtTarget.position);
                float normalX = viewPos.x / Screen.width;
                float normalY = viewPos.y / Screen.height;
                float threshold = Mathf.Abs(0.5f - MoveFreeWidth);
                float verticalThreshold = Mathf.Abs(0.5f - MoveFreeHeight);

                //目标在矩形左边的时候，外边-目标
                //目标在矩形区域的时候，0
                //目标在矩形右边的时候，目标-外边
                float d = Mathf.Max(threshold - normalX, 0.0f)
                + Mathf.Max(normalX - threshold - MoveFreeWidth * 2.0f, 0.0f)
                + Mathf.Max(verticalThreshold - normalY, 0.0f)
                + Mathf.Max(normalY - verticalThreshold - MoveFreeHeight * 2.0f, 0.0f);

                // d sums how far outside the band the target lies on each axis. With the band
                // 0.3..0.7, x at 0.8 gives 0.1, so the point moves a tenth of stepSize.
                if (d != 0.0f)
                {
                    m_CurrentPosition += stepSize * d;
                }
            }
        }

        private void ProcessRotation(float deltaTime)
        {
            Vector3 targetDirection = Vector3.forward;
            if (DirectionProxy != null)
            {
                Vector3 baseForward = DirectionProxy.forward;
                // Flattening keeps the pitch independent of the proxy's own tilt. A proxy facing
                // straight up or down falls back to world forward.
                baseForward.y = 0.0f;
                baseForward.Normalize();
                if (baseForward == Vector3.zero)
                {
                    baseForward = Vector3.forward;
                }
                Vector3 axis = Vector3.Cross(baseForward, Vector3.up);
                if (axis == Vector3.zero)
                {
                    axis = Vector3.right;
                }

                // For forward (0,0,1) the axis -axis is (1,0,0), so a positive pitch turns the
                // view downward.
                Quaternion q = Quaternion.AngleAxis(PitchAngle, -axis);
                targetDirection = q * baseForward;
            }
            else
            {
                Quaternion q = Quaternion.Euler(PitchAngle, YawAngle, 0.0f);
                targetDirection = q * Vector3.forward;
            }

            // A new plan is built only when the target direction changes. On the first call the
            // current direction is set to the target, which gives a zero-angle plan.
            if (m_LastTargetDirection != targetDirection)
            {
                if (m_CurrentDirection == Vector3.zero)
                {
                    m_CurrentDirection = targetDirection;
                }
                m_RotateTotalAngle = Vector3.Angle(targetDirection,
                                                    m_CurrentDirection);
                //Vt^2=V0^2+2a(1/2d)
                float halfTime = Mathf.Sqrt(2.0f * (m_RotateTotalAngle * 0.5f)
                    / RotateAcceleration);
                // halfTime is the time to cover half the angle from rest. Example: 90° at 180°/s²
                // gives about 0.707 s and a peak speed near 127°/s.
                float maxMinSpeed = RotateAcceleration * halfTime;
                // If the carried-over speed is at or above the peak, only a deceleration from that
                // speed to zero is planned.
                float diffSpeed = maxMinSpeed - m_RotateCurrentSpeed;

                //精确计算时间
                //状况1：不需要加速，直接减速即可
                //状况2：需要加速，但是加速到顶点时减速距离已经不够
                //状况3：可以加速到顶点，然后保持匀速，最后在减速到0
                if (diffSpeed <= 0.0f)
                {
                    m_RotateAccTime = 0.0f;
                    m_RotateAvgTime = 0.0f;
                    m_RotateAccAngle = 0.0f;
                    m_RotateDecTime = m_RotateCurrentSpeed / RotateAcceleration;
                }
                else
                {
                    // Otherwise speed rises from its current value to the peak, later falls from
                    // the peak to zero, and any angle left over is cruised at peak speed. From
                    // rest, each ramp covers half the angle, so the cruise time is 0.
                    m_RotateAccTime = diffSpeed / RotateAcceleration;
                    m_RotateDecTime = maxMinSpeed / RotateAcceleration;

                    m_RotateAccAngle = m_RotateCurrentSpeed
                        * m_RotateAccTime + RotateAcceleration * m_RotateAccTime
                        * m_RotateAccTime * 0.5f;

                    float decAngle = maxMinSpeed * m_RotateDecTime
                        - RotateAcceleration * m_RotateDecTime * m_RotateDecTime * 0.5f;

                    float avgAngle = m_RotateTotalAngle
                        - m_RotateAccAngle - decAngle;
                    m_RotateAvgTime = avgAngle / maxMinSpeed;
                }

                if (m_RotateAccTime != m_RotateDecTime)
                {
                    m_RotateElapsedTime = 0.0f;
                }
                m_RotateElapsedTime = 0.0f;
                m_BeginDirection = m_CurrentDirection;
                m_LastTargetDirection = targetDirection;
            }
            m_RotateElapsedTime += deltaTime;
            if (m_RotateElapsedTime < m_RotateAccTime)//加速阶段
            {
                // Recovers the plan's starting speed from the acceleration angle, because
                // m_RotateCurrentSpeed is overwritten every frame.
                float beginSpeed = (m_RotateAccAngle - RotateAcceleration
                    * m_RotateAccTime * m_RotateAccTime * 0.5f) / m_RotateAccTime;
                float currentTime = m_RotateElapsedTime;
                m_RotateCurrentSpeed = beginSpeed + RotateAcceleration * currentTime;
                //位移公式：Vt^2 - V0^2 = 2as
                float angle = beginSpeed * currentTime
                    + RotateAcceleration * currentTime * currentTime * 0.5f;
                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection,
                    angle / m_RotateTotalAngle);
            }
            else if (m_RotateElapsedTime - m_RotateAccTime < m_RotateAvgTime)//匀速阶段
            {
                float time = m_RotateElapsedTime - m_RotateAccTime;
                m_RotateCurrentSpeed = RotateAcceleration * m_RotateDecTime;
                float angle = m_RotateAccAngle + m_RotateCurrentSpeed * time;
                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection,
                    angle / m_RotateTotalAngle);
            }
            else if (m_RotateElapsedTime - m_RotateAccTime - m_RotateAvgTime
                < m_RotateDecTime)//减速阶段
            {
                float maxSpeed = RotateAcceleration * m_RotateDecTime;
                float time = m_RotateElapsedTime - m_RotateAccTime - m_RotateAvgTime;
                m_RotateCurrentSpeed = maxSpeed - RotateAcceleration * time;
                //位移公式：Vt^2 - V0^2 = 2as
                float angle = maxSpeed * time
                    - RotateAcceleration * time * time * 0.5f;
                float allAngle = m_RotateAccAngle + m_RotateAvgTime
                    * maxSpeed + angle;
                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection,
                    allAngle / m_RotateTotalAngle);
            }
            else
            {
                // Once past all phases the turn is complete: the direction snaps to the target and
                // the plan is cleared. m_LastTargetDirection is kept, so no new plan starts until
                // the target direction moves.
                m_RotateCurrentSpeed = 0.0f;
                m_RotateElapsedTime = 0.0f;
                m_RotateAccTime = 0.0f;
                m_RotateAvgTime = 0.0f;
                m_RotateDecTime = 0.0f;
                m_CurrentDirection = targetDirection;
                m_BeginDirection = m_CurrentDirection;
            }
        }

        private void ProcessZooming(float deltaTime)
        {
            // ZoomMovement shrinks by the share ZoomAttenuation*deltaTime and drops to 0 once its
            // size is no more than ZoomAttenuation. Example: attenuation 1, movement 10 and
            // deltaTime 0.1 add 1 to ZoomValue and leave movement at 9.
            ZoomValue += ZoomAttenuation * ZoomMovement * deltaTime;
            if (Mathf.Abs(ZoomMovement) > ZoomAttenuation)
            {
                ZoomMovement -= (ZoomMovement * ZoomAttenuation * deltaTime);
            }
            else
            {
                ZoomMovement = 0.0f;
            }

            ZoomValue = Mathf.Clamp(ZoomValue, ZoomMin, ZoomMax);
        }
    }
}
