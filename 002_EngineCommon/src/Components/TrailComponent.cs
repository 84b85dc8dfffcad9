/*
 * Builds a ribbon mesh that follows this object's motion. Each LateUpdate captures the current
 * world position as a new section and fills the gap to older sections with interpolated points,
 * using straight, circular-arc or Catmull-Rom fitting. It then trims old points and rewrites the
 * mesh from the points that remain. Sections are kept newest first in m_Sections, each with its
 * own interp list of in-between points, and mesh building walks them from oldest to newest. How
 * long points survive is set by a life time that FadeIn and FadeOut steer toward a target, unless
 * uniformMode is set, in which case the tail is trimmed by path length instead. Mesh arrays are
 * pooled and only grow, and unused slots are filled with invisible copies of the newest point.
 */
#region using

using CoreSystem.Assistant;
using CoreSystem.Basis;
using EngineCommon.Assistant;
using EngineCommon.Geometry;
using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace EngineCommon.Components
{
    /// <summary>
    /// 拖尾組件類
    /// </summary>
    [RequireComponent(typeof(MeshFilter))]
    [AddComponentMenu("SylaNo/Components/TrailComponent")]
    public sealed class TrailComponent : ComponentBase
    {
        #region Inner Class

        /// <summary>
        /// One trail point: its world position, the direction the ribbon extends from it, and the
        /// realtimeSinceStartup time it was captured, which non-uniform trimming compares against
        /// the life time.
        /// </summary>
        [Serializable]
        internal class SectionInfo
        {
            public Vector3 point = Vector3.zero;
            public Vector3 direction = Vector3.zero;
            public float time = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// A captured point plus the interpolated points between it and the next older section;
        /// interp holds the point nearest info at index 0 and the one nearest the older section at
        /// the end.
        /// </summary>
        [Serializable]
        internal class TrailSection
        {
            public SectionInfo info = new SectionInfo();
            public List<SectionInfo> interp = new List<SectionInfo>();
        }

        #endregion

        #region Enum

        /// <summary>
        /// Always2D lays the ribbon across the motion, centred on the path; Always3D extends it
        /// from the path along the transform's up axis; AlwaysUp extends it along world up.
        /// </summary>
        public enum DirectionType
        {
            Always2D = 0,
            Always3D = 1,
            AlwaysUp = 2
        }

        #endregion

        #region Field

        public DirectionType directionType = DirectionType.Always3D;
        public Color startColor = Color.white;
        public Color endColor = new Color(1, 1, 1, 0);
        /// <summary>
        /// Ribbon width in world units; outside Always2D it is also multiplied per axis by the
        /// object's lossyScale.
        /// </summary>
        public float length = 1.0f;
        public bool uniformMode;
        /// <summary>
        /// Target life time in seconds that FadeIn restores, and in uniformMode the trimming speed
        /// in path units per second.
        /// </summary>
        public float lifeFactor = 1.0f;
        /// <summary>
        /// Spacing between interpolated points (clamped to at least 0.01 where used as a divisor)
        /// and the gap at or below which no curve fitting is done.
        /// </summary>
        public float minDistance = 0.1f;
        /// <summary>
        /// Caps the segments per gap, so each gap gets at most maxInterpCount - 1 in-between
        /// points; Awake also sizes the pool from it.
        /// </summary>
        public int maxInterpCount = 10;
        /// <summary>
        /// Once three sections exist, chooses circular-arc fitting instead of Catmull-Rom fitting.
        /// </summary>
        public bool sphereInterp = true;
        [SerializeField, HideInInspector] Mesh m_TrailMesh;

        /// <summary>
        /// Newest section at index 0, oldest at the end.
        /// </summary>
        [HideInInspector, SerializeField]List<TrailSection> m_Sections = new List<TrailSection>();

        /// <summary>
        /// Last captured position; while the transform stays there, no new section is captured.
        /// </summary>
        Vector3 m_LastPosition = Vector3.zero;

        /// <summary>
        /// Seconds a section may live in non-uniform mode; LateUpdate moves it toward
        /// m_TargetLifeTime at m_TransitionSpeed per second.
        /// </summary>
        float m_CurrentLifeTime;
        float m_TargetLifeTime = 1.0f;
        float m_TransitionSpeed = 1.0f;

        /// <summary>
        /// Path length still to be trimmed from the tail in uniformMode; it grows by deltaTime *
        /// lifeFactor on each rebuild and carries over when the next gap is longer than what
        /// remains.
        /// </summary>
        float m_DistanceDelta;

        /// <summary>
        /// Mesh buffers reused across frames, holding two vertices per point slot.
        /// </summary>
        Vector3[] m_VerticesPool;
        Vector2[] m_UvsPool;
        Color[] m_ColorsPool;
        int[] m_TrianglesPool;

        #endregion

        #region Event

        /// <summary>
        /// Raised by Stop only while the renderer is enabled, so repeated Stop calls on a hidden
        /// trail do not raise it again.
        /// </summary>
        public event DefaultHandler StopEvent;

        #endregion

        #region Function

        /// <summary>
        /// 重新开始
        /// </summary>
        /// <param name="fadeinTime"></param>
        public void FadeIn(float fadeinTime)
        {
            enabled = true;

            m_TargetLifeTime = this.lifeFactor;

            // A fade time approximately equal to float.Epsilon uses speed 1; otherwise the speed
            // covers the gap in fadeinTime seconds, e.g. lifeFactor 1, current life 0 and
            // fadeinTime 0.2 give 5 per second.
            if (Mathf.Approximately(fadeinTime, float.Epsilon))
            {
                m_TransitionSpeed = 1;
            }
            else
            {
                m_TransitionSpeed = Mathf.Abs(m_TargetLifeTime - m_CurrentLifeTime) / (fadeinTime);
            }

            // A non-zero life keeps LateUpdate from stopping the trail at once, since it stops
            // when the life is 0 and no sections exist.
            if (m_CurrentLifeTime <= 0.01f)
            {
                m_CurrentLifeTime = 0.01f;
            }
        }

        /// <summary>
        /// 淡出
        /// </summary>
        /// <param name="FadeoutTime"></param>
        public void FadeOut(float FadeoutTime)
        {
            enabled = true;

            m_TargetLifeTime = 0.0f;

            // The speed is chosen so the life reaches zero in FadeoutTime seconds, e.g. 1 / 0.5 =
            // 2 per second; at life 0 the previous speed is kept.
            if (m_CurrentLifeTime > 0.0f)
            {
                m_TransitionSpeed = m_CurrentLifeTime / FadeoutTime;
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (renderer != null)
            {
                if ((renderer.enabled) && (StopEvent != null))
                {
                    StopEvent();
                }

                renderer.enabled = false;
            }  

            // With life 0 and no sections, every following LateUpdate calls Stop again and returns
            // until FadeIn raises the life.
            m_DistanceDelta = 0.0f;
            m_CurrentLifeTime = 0.0f;

            m_Sections.Clear();
        }

        #endregion

        #region Override

        protected override void Awake()
        {
            base.Awake();

            MeshFilter filter = GetComponent<MeshFilter>();

            m_TrailMesh = new Mesh();
            filter.mesh = m_TrailMesh;

            // 预先分配一个mesh数据缓冲池，再每帧进行重建
            int size = maxInterpCount*10;

            if (m_TrailMesh != null)
            {
                // A newly created mesh has no vertices, so this keeps maxInterpCount * 10 points,
                // which is 200 vertices with the default of 10.
                size = Mathf.Max(size, m_TrailMesh.vertexCount/2);
            }

            BuildTrailMeshDataPool(size);
        }

        protected override void Start()
        {
            base.Start();

            // 执行启用/关闭操作
            enabled = false;
            // Setting enabled to false and then to true makes Unity invoke OnDisable and then
            // OnEnable on this component.
            enabled = true;
        }

        /// <summary>
        /// 我们在LateUpdate中更新拖尾组件,以保证其他组件对Transform的更新
        /// </summary>
        void LateUpdate()
        {
            // 检查一下是否可以结束它的生命
            if (m_CurrentLifeTime == 0 && m_Sections.Count == 0)
            {
                Stop();

                return;
            }

            // Capture runs before the rebuild so that this frame's position is part of this
            // frame's mesh.
            CaptureTrailSection();

            RebuildTrailMesh(Time.realtimeSinceStartup);

            // The life moves toward its target by deltaTime * m_TransitionSpeed and is clamped so
            // it never overshoots; when it already equals the target, the first branch subtracts
            // and then clamps straight back.
            if (m_CurrentLifeTime >= m_TargetLifeTime)
            {
                m_CurrentLifeTime -= Time.deltaTime * m_TransitionSpeed;

                if (m_CurrentLifeTime <= m_TargetLifeTime)
                {
                    m_CurrentLifeTime = m_TargetLifeTime;
                }
            }
            else if (m_CurrentLifeTime < m_TargetLifeTime)
            {
                m_CurrentLifeTime += Time.deltaTime * m_TransitionSpeed;

                if (m_CurrentLifeTime >= m_TargetLifeTime)
                {
                    m_CurrentLifeTime = m_TargetLifeTime;
                }
            }
        }

        /// <summary>
        /// 捕捉一个拖尾的分段信息
        /// </summary>
        void CaptureTrailSection()
        {
            // 如果当前的位置和上一次位置重叠，我们需要忽略它，否则叉积将会是0，并且会产生不正确的值
            if (transform.position == m_LastPosition)
            {
                return;
            }

            // The position is recorded even if the new section is dropped below, so an unmoving
            // transform is not retried.
            m_LastPosition = transform.position;

            // 创建一个新的TrailSectionInfo
            TrailSection newSection = new TrailSection();
            newSection.info.point = transform.position;
            newSection.info.time = Time.realtimeSinceStartup;
            // In Always2D this direction is replaced below once an older section exists.
            newSection.info.direction = directionType == DirectionType.AlwaysUp
                                            ? Vector3.up
                                            : transform.TransformDirection(Vector3.up);

            // 将其压到Section List的前面
            m_Sections.Insert(0, newSection);

            // 需要最少两个section去运算direction
            if (m_Sections.Count < 2)
            {
                return;
            }

            TrailSection section = m_Sections[0];
            TrailSection next = m_Sections[1];

            // 当前Section设置方向
            if (directionType == DirectionType.Always2D)
            {
                // v3 is perpendicular to both the step toward the older point and
                // transform.forward; it becomes the newest section's direction.
                Vector3 v1 = next.info.point - section.info.point;
                Vector3 v2 = transform.forward;
                Vector3 v3 = Vector3.Cross(v1.normalized, v2);

                // 矩形应该由当前segment和next segment组成，得到他们的四个点
                Vector3 po1 = section.info.point + v3*length*0.5f;
                Vector3 po2 = next.info.point + next.info.direction*length*0.5f;
                Vector3 po3 = section.info.point - v3*length*0.5f;
                Vector3 po4 = next.info.point - next.info.direction*length*0.5f;

                // 比较三角形夹角，目标是建立一个夹角小于90度的三角形
                Vector3 oppoDir = (next.info.point - section.info.point).normalized;

                Vector3 dir1 = (po2 - po1).normalized;
                Vector3 dir2 = (po4 - po3).normalized;

                // The newest section is dropped when either side edge of the quad, from a corner
                // at the new point to the matching corner at the older point, runs against the
                // step toward the older point, i.e. when the quad would fold back.
                if (Vector3.Dot(oppoDir, dir1) < 0 || Vector3.Dot(oppoDir, dir2) < 0)
                {
                    // 丢掉当前的section
                    m_Sections.RemoveAt(0);

                    return;
                }

                section.info.direction = v3;
            }

            // The clamp keeps the divisions below finite; e.g. a gap of 0.35 with spacing 0.1
            // gives ceil(3.5) = 4 segments, and so 3 points at factors 0.25, 0.5 and 0.75.
            float distance = minDistance;

            if (distance <= 0.01f)
            {
                distance = 0.01f;
            }

            // With exactly two sections, the older one copies the newest direction and the gap is
            // filled with straight-line points.
            if (m_Sections.Count == 2)
            {
                next.info.direction = section.info.direction;

                // 在当前Section和New Segment之间插入一定数量的插值Section
                Vector3 v3 = next.info.point - section.info.point;
                int count = (int)Mathf.Ceil(v3.magnitude/distance);
                count = Mathf.Min(count, maxInterpCount);

                section.interp.Clear();

                for (int i = 0; i < count - 1; ++i)
                {
                    float factor = (i + 1)/(float) count;

                    SectionInfo interp = new SectionInfo();
                    interp.point = Vector3.Lerp(next.info.point, section.info.point, factor);
                    interp.direction = directionType == DirectionType.AlwaysUp
                                           ? Vector3.up
                                           : section.info.direction;
                    interp.time = section.info.time + (next.info.time - section.info.time)*factor;

                    section.interp.Insert(0, interp);
                }
            }
            
            // 最少三个section组成一条曲线段
            if (m_Sections.Count < 3)
            {
                return;
            }

            TrailSection next2 = m_Sections[2];

            // 计算原点
            Vector3 v4 = next.info.point - section.info.point;
            // dis is the gap between the newest and the previous point, and it is compared with
            // the unclamped minDistance.
            float dis = v4.magnitude;

            // 如果两个拖尾点的距离，小于最小距离，则不执行曲线拟合
            if (dis <= minDistance)
            {
                return;
            }

            // 是否应用圆弧
            if (sphereInterp)
            {
                float radius = 0;
                Vector3 origin = Vector3.zero;

                // 计算三点组成的圆的半径
                bool isExist = GeometryHelper.CalculateCircle(next2.info.point,
                                                              next.info.point,
                                                              section.info.point,
                                                              ref origin,
                                                              ref radius);

                // 允许的半径范围
                if ((!isExist) || (radius < 0.001f) || (radius > 50.0f))
                {
                    return;
                }

                // 当前section增加插值
                int count = (int)Mathf.Ceil(dis/distance);
                count = Mathf.Min(count, maxInterpCount);

                for (int i = 0; i < count - 1; ++i)
                {
                    float factor = (i + 1)/(float) count;

                    SectionInfo interp = new SectionInfo();
                    // Vector3.Slerp on vectors measured from the centre rotates between them while
                    // blending their lengths, so the points follow the arc around origin.
                    interp.point = Vector3.Slerp(next.info.point - origin, section.info.point - origin, factor) +
                                   origin;
                    interp.direction = directionType == DirectionType.AlwaysUp
                                           ? Vector3.up
                                           : Vector3.Slerp(next.info.direction, section.info.direction, factor);
                    interp.time = next.info.time + (section.info.time - next.info.time)*factor;
                    
                    section.interp.Insert(0, interp);
                }

                // 如果是最后一个section,则它后面不会有其他section插值
                if (m_Sections.Count != 3 || next.interp.Count != 0)
                {
                    return;
                }

                // 下一个section增加插值
                Vector3 v5 = next2.info.point - next.info.point;
                count = (int)Mathf.Ceil(v5.magnitude/distance);
                count = Mathf.Min(count, maxInterpCount);

                next.interp.Clear();

                for (int i = 0; i < count - 1; ++i)
                {
                    float factor = (i + 1)/(float) count;

                    SectionInfo interp = new SectionInfo();
                    interp.point = Vector3.Slerp(next2.info.point - origin, next.info.point - origin, factor) +
                                   origin;
                    interp.direction = directionType == DirectionType.AlwaysUp
                                           ? Vector3.up
                                           : Vector3.Slerp(next2.info.direction, next.info.direction, factor);
                    interp.time = next2.info.time + (next.info.time - next2.info.time)*factor;

                    next.interp.Insert(0, interp);
                }
            }
            else
            {
                // The current position equals section.info.point, which was captured this frame.
                List<Vector3> varPoints = new List<Vector3>();
                varPoints.Add(next2.info.point);
                varPoints.Add(next.info.point);
                varPoints.Add(transform.position);

                // 计算控制点
                Vector3[] pts = ControlPointGenerator(varPoints.ToArray());

                // next2增加插值,控制在0-0.5
                Vector3 vInfo2 = next2.info.point - next.info.point;
                int count = (int)Mathf.Ceil(vInfo2.magnitude/distance);
                count = Mathf.Min(count, maxInterpCount);

                // The older gap is rebuilt from scratch on the fitted curve, while the newest gap
                // is still empty here.
                next.interp.Clear();

                for (int i = 0; i < count - 1; ++i)
                {
                    float factor = (i + 1)/(float) count;

                    SectionInfo interp = new SectionInfo();
                    interp.point = Interp(pts, 0.5f*factor);
                    interp.direction = directionType == DirectionType.AlwaysUp
                                           ? Vector3.up
                                           : Vector3.Slerp(next2.info.direction, next.info.direction, factor);
                    interp.time = next2.info.time + (next.info.time - next2.info.time)*factor;

                    next.interp.Insert(0, interp);
                }

                // next增加插值,控制在0.5-1
                count = (int)Mathf.Ceil(dis/distance);
                count = Mathf.Min(count, maxInterpCount);

                for (int i = 0; i < count - 1; ++i)
                {
                    float factor = (i + 1)/(float) count;

                    SectionInfo interp = new SectionInfo();
                    interp.point = Interp(pts, 0.5f*factor + 0.5f);
                    interp.direction = directionType == DirectionType.AlwaysUp
                                           ? Vector3.up
                                           : Vector3.Slerp(next.info.direction, section.info.direction, factor);
                    interp.time = next.info.time + (section.info.time - next.info.time)*factor;

                    section.interp.Insert(0, interp);
                }
            }
        }

        /// <summary>
        /// 废弃之前生成的section,否则角度很大的时候,会出现马赛克
        /// </summary>
        /// <param name="currentTime"></param>
        void ProcessSection(float currentTime)
        {
            // A section expires once its capture time plus the current life is in the past. Its
            // interp points are removed one per pass from the oldest end, and then the section
            // itself, so an expired section and all its points go in the same call.
            if (!uniformMode)
            {
                 // 根据生命时间，丢弃section
                while (m_Sections.Count > 0 && (currentTime > (m_Sections[m_Sections.Count - 1].info.time + m_CurrentLifeTime)))
                {
                    int lastIndex = m_Sections.Count - 1;
                    TrailSection tmpSection = m_Sections[lastIndex];

                    // 如果section的interp列表为空，则直接移除整个section
                    if (tmpSection.interp.Count == 0)
                    {
                        m_Sections.RemoveAt(m_Sections.Count - 1);
                    }
                    // 否则一个一个丢弃
                    else
                    {
                        lastIndex = tmpSection.interp.Count - 1;

                        tmpSection.interp.RemoveAt(lastIndex);
                    }
                }
            }
            // 匀速模式
            else
            {
                // Requires at least one section, which RebuildTrailMesh ensures. Each pass removes
                // one tail point whose gap fits within m_DistanceDelta and subtracts that gap; a
                // longer gap ends the loop.
                TrailSection section = m_Sections[m_Sections.Count - 1];

                while (m_DistanceDelta > 0)
                {
                    section = m_Sections[m_Sections.Count - 1];

                    // 如果有若干个插值点，则移除最后一个插值点
                    if (section.interp.Count > 1)
                    {
                        SectionInfo sectionInfo = section.interp[section.interp.Count - 1];
                        SectionInfo sectionInfo2 = section.interp[section.interp.Count - 2];
                        float distance = Vector3.Distance(sectionInfo.point, sectionInfo2.point);

                        if (m_DistanceDelta >= distance)
                        {
                            m_DistanceDelta -= distance;
                            section.interp.RemoveAt(section.interp.Count - 1);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // 如果只有插值点，直接移除
                    else if (section.interp.Count == 1)
                    {
                        SectionInfo sectionInfo = section.info;
                        SectionInfo sectionInfo2 = section.interp[0];
                        float distance = Vector3.Distance(sectionInfo.point, sectionInfo2.point);

                        if (m_DistanceDelta >= distance)
                        {
                            m_DistanceDelta -= distance;
                            section.interp.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // 如果有上一个Section，则计算距离差值，并移除上一个Section
                    else if ((m_Sections.Count > 2) || ((m_Sections.Count > 1) && (m_TargetLifeTime == 0.0f)))
                    {
                        TrailSection lastSection = m_Sections[m_Sections.Count - 2];

                        if (lastSection.interp.Count > 0)
                        {
                            float distance = Vector3.Distance(section.info.point, lastSection.interp[lastSection.interp.Count - 1].point);

                            if (m_DistanceDelta >= distance)
                            {
                                m_DistanceDelta -= distance;
                                m_Sections.RemoveAt(m_Sections.Count - 1);
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            float distance = Vector3.Distance(section.info.point, lastSection.info.point);

                            if (m_DistanceDelta >= distance)
                            {
                                m_DistanceDelta -= distance;
                                m_Sections.RemoveAt(m_Sections.Count - 1);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 重建拖尾的mesh
        /// </summary>
        /// <param name="currentTime"></param>
        void RebuildTrailMesh(float currentTime)
        {
            // Nothing to trim or draw; ProcessSection relies on at least one section.
            if (m_Sections.Count == 0)
            {
                return;
            }

            // 处理Section
            ProcessSection(currentTime);

            // 计算数量
            int count = m_Sections.Count;

            for (int i = 0; i < m_Sections.Count; ++i)
            {
                count += m_Sections[i].interp.Count;
            }

            // A single point cannot form a quad; when it is the last point left after a fade-out,
            // the trail is stopped.
            if (count <= 1)
            {
                if ((count == 1) && (m_TargetLifeTime == 0.0f))
                {
                    Stop();
                }

                return;
            }

            // This is the trimming budget for the next frame's ProcessSection in uniformMode; it
            // is added after this frame's trimming.
            m_DistanceDelta += Time.deltaTime * lifeFactor;

            if (renderer != null)
            {
                renderer.enabled = true;
            }

            // 判断是否需要重建mesh buff pool
            RebuildTrailMeshDataPool(count);

            Vector3[] vertices = m_VerticesPool;
            Vector2[] uv = m_UvsPool;
            Color[] colors = m_ColorsPool;
            int[] tris = m_TrianglesPool;

            // Points are stored in world space and converted to this object's local space, since
            // the mesh is drawn with this transform.
            Matrix4x4 localTransform = transform.worldToLocalMatrix;

            TrailSection latest = m_Sections[m_Sections.Count - 1];
            
            float totalDistance = 0;
            float currentDistance = 0;
            Vector3 current = Vector3.zero;
            
            // The walk starts at the oldest point itself, so the first point adds zero distance.
            Vector3 latestPos = (latest.interp.Count == 0) ? latest.info.point : latest.interp[latest.interp.Count - 1].point;

            // 计算总共的distance
            for (int i = m_Sections.Count - 1; i >= 0; --i)
            {
                TrailSection section = m_Sections[i];

                for (int j = section.interp.Count - 1; j >= 0; --j)
                {
                    current = section.interp[j].point;
                    totalDistance += (current - latestPos).sqrMagnitude;
                    latestPos = current;
                }

                current = section.info.point;
                totalDistance += (current - latestPos).sqrMagnitude;
                latestPos = current;
            }

            // 最后需要添加trail尾部的floater
            int emptyCount = vertices.Length/2;
            // Slots are filled from the top of the pool downward, oldest point first, and
            // percentage runs from 1 at the oldest point to 0 at the newest; e.g. gaps of 1 and 2
            // give a total of 1 + 4 = 5 and percentages 1, 0.8 and 0.
            latestPos = (latest.interp.Count == 0) ? latest.info.point : latest.interp[latest.interp.Count - 1].point;
                
            for (int i = m_Sections.Count - 1; i >= 0; --i)
            {
                TrailSection section = m_Sections[i];

                for (int j = section.interp.Count - 1; j >= 0; --j)
                {
                    current = section.interp[j].point;
                    currentDistance += (current - latestPos).sqrMagnitude;
                    latestPos = current;

                    BuildGeometry(vertices, uv, colors, section.interp[j], currentTime, --emptyCount, 1 - (currentDistance/totalDistance), localTransform);
                }

                current = section.info.point;
                currentDistance += (current - latestPos).sqrMagnitude;
                latestPos = current;

                BuildGeometry(vertices, uv, colors, section.info, currentTime, --emptyCount, 1 - (currentDistance/totalDistance), localTransform);
            }

            // 需要添加其他位置的floater,且和第一个相同
            // 但是percentage为-1
            while (emptyCount > 0)
            {
                // The remaining lower slots copy the newest point with clear colour, so the quads
                // between them have no area and show nothing.
                BuildGeometry(vertices, uv, colors, m_Sections[0].info, currentTime, --emptyCount, -1, localTransform);
            }

            // For N slots the triangle array holds (2N - 2) * 3 indices, giving N - 1 quads of two
            // triangles; e.g. 4 slots give 8 vertices, 18 indices and 3 quads.
            int floaters = tris.Length / 6;

            for (int i = floaters - 1; i >= 0; --i)
            {
                tris[i * 6 + 0] = i * 2 + 0;
                tris[i * 6 + 1] = i * 2 + 1;
                tris[i * 6 + 2] = i * 2 + 2;
                tris[i * 6 + 3] = i * 2 + 2;
                tris[i * 6 + 4] = i * 2 + 1;
                tris[i * 6 + 5] = i * 2 + 3;
            }

            // Vertices are assigned before triangles so that, after the pool grows, the new
            // indices already refer to existing vertices.
            m_TrailMesh.vertices = vertices;
            m_TrailMesh.triangles = tris;
            m_TrailMesh.colors = colors;
            m_TrailMesh.uv = uv;
        }

        /// <summary>
        /// 重新构建缓冲池
        /// </summary>
        /// <param name="sectionCount">当前顶点数量</param>
        public void RebuildTrailMeshDataPool(int sectionCount)
        {
            // Logs only when the pool actually grew.
            if (BuildTrailMeshDataPool(sectionCount))
            {
                DebugHelper.Log("[" + gameObject.name + "] Rebuild trail pool count: " + sectionCount, gameObject);
            }
        }

        /// <summary>
        /// 初始化缓冲池
        /// </summary>
        /// <param name="sectionCount">每个点包含2个顶点</param>
        public bool BuildTrailMeshDataPool(int sectionCount)
        {
             // 由于顶点数量最低为2，因此每个点需要包含2个顶点
            int newSize = Math.Max(sectionCount * 2, 1);

            // 判断是否扩充了范围，如果并没有扩充范围，则不用重建
            if (m_VerticesPool != null)
            {
                // Pools never shrink, and a request that fits leaves them as they are. Otherwise
                // the size at least doubles, e.g. 80 vertices with 50 points needed grows to
                // max(160, 100) = 160.
                if (m_VerticesPool.Length >= newSize)
                {
                    return false;
                }

                // -- 设置其最小值
                newSize = Math.Max(m_VerticesPool.Length*2, newSize);
            }

            // 重新构建缓冲
            m_VerticesPool = new Vector3[newSize];
            m_UvsPool = new Vector2[newSize];
            // The triangle count is (vertex count - 2) * 3 indices, for a strip of quads joining
            // each adjacent pair of point slots.
            m_ColorsPool = new Color[newSize];

            // 需要建立对应三角点的mesh
            // Get的基础是几个点构成一个整体，一个点的UV等于边框的一半
            m_TrianglesPool = new int[(newSize - 2) * 3];

            return true;
        }

        void BuildGeometry(Vector3[] vertices, Vector2[] uv, Color[] colors, SectionInfo info, float currentTime, int i, float percentage, Matrix4x4 localTransform)
        {
            // Slot i owns vertices 2i and 2i+1. In Always2D the pair straddles the point by half
            // the length on each side; otherwise one vertex sits on the path and the other lies at
            // the full scaled length along direction.
            if (directionType == DirectionType.Always2D)
            {
                vertices[i * 2 + 0] = localTransform.MultiplyPoint(info.point - info.direction * length * 0.5f);
                vertices[i * 2 + 1] = localTransform.MultiplyPoint(info.point + info.direction * length * 0.5f);
            }
            else
            {
                vertices[i * 2 + 0] = localTransform.MultiplyPoint(info.point);
                vertices[i * 2 + 1] = localTransform.MultiplyPoint(info.point + Vector3.Scale(info.direction, length * transform.lossyScale)); // 必须乘于目标的世界缩放值,否则Tail的粗细不对
            }

            // A negative percentage marks a padding slot.
            if (percentage < 0)
            {
                uv[i * 2 + 0] = new Vector2(0, 0);
                uv[i * 2 + 1] = new Vector2(0, 1);
                colors[i * 2 + 0] = Color.clear;
                colors[i * 2 + 1] = Color.clear;
            }
            else
            {
                // The newest point gets uv x 0 and startColor, and the oldest gets uv x 1 and
                // endColor.
                uv[i * 2 + 0] = new Vector2(percentage, 0);
                uv[i * 2 + 1] = new Vector2(percentage, 1);

                Color c = Color.Lerp(startColor, endColor, percentage);

                colors[i * 2 + 0] = c;
                colors[i * 2 + 1] = c;
            }
        }

        /*
         * 控制点生成
         * 给出一个点的集合，算出控制点
         * 并且增加两个首位两个顶点以保证曲线的完整性
         * @param path：控制点
         * @param 以数组形式返回生成后的控制点列表
         */
        Vector3[] ControlPointGenerator(Vector3[] path)
        {
            // The path is copied to indices 1..n with one extra point at each end, mirrored from
            // the first and last steps; e.g. path A, B, C gives 2A - B, A, B, C, 2C - B.
            Vector3[] suppliedPath;
            Vector3[] vector3s;

            var offset = 2;

            suppliedPath = path;

            //create and store path points:
            vector3s = new Vector3[suppliedPath.Length + offset];
            Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

            //populate start and end control points:
            vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
            vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

            //is this a closed, continuous loop? yes? well then so let's make a continuous Catmull-Rom spline!
            if (vector3s[1] == vector3s[vector3s.Length - 2])
            {
                Vector3[] tmpLoopSpline = new Vector3[vector3s.Length];
                Array.Copy(vector3s, tmpLoopSpline, vector3s.Length);
                // The padding then wraps instead: index 0 takes the second-to-last path point, and
                // the last index takes the second path point.
                tmpLoopSpline[0] = tmpLoopSpline[tmpLoopSpline.Length - 3];
                tmpLoopSpline[tmpLoopSpline.Length - 1] = tmpLoopSpline[2];
                vector3s = new Vector3[tmpLoopSpline.Length];
                Array.Copy(tmpLoopSpline, vector3s, tmpLoopSpline.Length);
            }

            return (vector3s);
        }

        /// <summary>
        /// 插值
        /// 根据一组点给出插值
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="t">0-1的比例参数</param>
        /// <returns></returns>
        Vector3 Interp(Vector3[] pts, float t)
        {
            // Each segment uses a window of four consecutive points. t is scaled to choose a
            // window and u is the position inside it, clamped so t = 1 uses the last window with u
            // = 1; e.g. five points and t = 0.75 give 1.5, which is window 1 with u = 0.5.
            int numSections = pts.Length - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
            float u = t * numSections - currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            // Uniform Catmull-Rom polynomial: it returns b at u = 0 and c at u = 1.
            return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) *
                           u + 2f * b);
        }

        #endregion
    }
}
