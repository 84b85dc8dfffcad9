/*
 * Moves a BaseObject along a parabolic arc toward a target, one frame at a time. Every Play
 * overload ends in PlayWithHeight, which records the start, apex and target and derives a
 * horizontal speed and an ascent time from the arc height and gravity. Update then advances
 * horizontal travel and height each frame, rising in UPING and falling in DOWNNING. The move ends
 * and fires OnEndHandler in three cases: the object is at target height with no horizontal
 * distance left, 10 seconds of moveTime have passed, or Stop is called. OnFloorHandler fires once
 * per move, on the first frame the object reaches target height.
 */
using UnityEngine;
using GameObj;
namespace GameObj.Components
{
    public class ParabolaMover
    {
        public ParabolaMover()
        {
        }

        /// <summary>
        /// Values held in the byte field stage: NONE after a finished move, UPING while rising to
        /// the apex, DOWNNING while falling.
        /// </summary>
        public class MoveStage
        {
            public const byte NONE = 0;
            public const byte UPING = 1;
            public const byte DOWNNING = 2;
            public const byte MAX = 3;
        }

        byte stage = 0;

        float zxMoveTime = 0;
        float zxMoveSpeed = 0;
        /// <summary>
        /// Time measured from the apex on the gravity curve. It counts down to zero while rising
        /// and then up again while falling, so the drop below the apex is always gravity*t*t/2.
        /// </summary>
        float yMoveTime = 0;
        float gravity = 49.8f;//条件重力系数
        float downTime = 0;
        /// <summary>
        /// Horizontal distance still to cover. Reaching zero or below is one of the two conditions
        /// for ending the move.
        /// </summary>
        float zxDistance = 0;
        float moveHeight = 0;//顶点处与目标位置的高度差
        /// <summary>
        /// The y of the target. The fall is clamped to this height.
        /// </summary>
        float targetHeight = 0;

        bool isOnFloor = false;//是否已到达过脚底
        float moveTime = 0;

        /// <summary>
        /// Starts true, so an Update before any Play still counts moveTime and fires the end
        /// handler after 10 seconds.
        /// </summary>
        bool moving = true;

        public bool TurnDirection = false;
        public bool DecreaseSpeed = true;

        public float MoveTime
        {
            get { return moveTime; }
        }

        Vector3 middlePos;
        Vector3 targetPos;//原目标位置
        Vector3 nowPos;
        Vector3 zxDir;

        public Vector3 TargetPos { get { return targetPos; } }

        public delegate void MoveHander(BaseObject obj);

        public MoveHander OnEndHandler = null;
        private void OnMoveEnd(BaseObject obj)
        {
            moving = false;
            if (OnEndHandler != null)
                OnEndHandler(obj);
        }

        public MoveHander OnFloorHandler = null;
        private void OnFloor(BaseObject obj)
        {
            if (OnFloorHandler != null)
                OnFloorHandler(obj);
        }

        public MoveHander OnPlayHandler = null;
        private void OnPlay(BaseObject obj)
        {
            if (OnPlayHandler != null)
                OnPlayHandler(obj);
        }

        /// <summary>
        /// 每帧推进抛物线运动
        /// </summary>
        public void Update(BaseObject obj)
        {
            if (!moving)
                return;
            // Ends the move wherever the object is, without snapping it to targetPos.
            if (moveTime > 10)
            {
                OnMoveEnd(obj);
                return;//容错时间
            }
            float dt = UnityEngine.Time.deltaTime;
            moveTime += dt;
            // Horizontal motion runs whatever the stage is, so it can continue after the fall has
            // landed.
            if (zxDistance > 0)
            {
                float distance = zxMoveSpeed * dt;
                zxDistance -= distance;
                nowPos += zxDir * distance;
                // Each frame the speed is multiplied by (1 - 2*dt), about 0.967 at 60 fps, while
                // it stays above obj.IdleSpeed. Any decay stretches the horizontal leg past the
                // arc's air time, so the object can land and then slide at target height until
                // zxDistance runs out.
                if (DecreaseSpeed && zxMoveSpeed > obj.IdleSpeed)
                {
                    zxMoveSpeed *= (1f - dt * 2);
                }
            }
            if (stage == MoveStage.DOWNNING)
            {
                downTime -= dt;
                // The drop below the apex is taken before yMoveTime advances, so the first falling
                // frame starts at the apex.
                float nowH = gravity * yMoveTime * yMoveTime / 2f;
                yMoveTime += dt;
                nowPos.y = moveHeight - nowH;
                if (nowPos.y > targetHeight)
                {
                    if (TurnDirection)
                    {
                        Vector3 dir = nowPos - middlePos;
                        dir.y = -nowH;
                        obj.Direction = dir.normalized;
                    }
                    obj.Pos = nowPos;
                }
                else
                {
                    // This branch runs on every frame the object slides at target height, so the
                    // flag keeps OnFloor to a single call.
                    if (!isOnFloor)
                    {
                        OnFloor(obj);
                        isOnFloor = true;
                    }
                    nowPos.y = targetHeight;
                    obj.Pos = nowPos;
                    if (zxDistance <= 0)
                    {
                        stage = MoveStage.NONE;
                        // The final snap removes any overshoot from the last horizontal step.
                        obj.Pos = targetPos;
                        OnMoveEnd(obj);
                    }
                }
            }
            else if (stage == MoveStage.UPING)
            {
                // While rising, t counts down from yMoveTime, so the drop shrinks from the full
                // height to zero and y climbs from the start height to the apex. With height 10,
                // the first frame gives a drop of 10, so y equals the start y.
                float nowH = gravity * yMoveTime * yMoveTime / 2f;
                yMoveTime -= dt;
                nowPos.y = moveHeight - nowH;
                if (TurnDirection)
                {                    
                    Vector3 dir =middlePos- nowPos;
                    dir.y = nowH;
                    obj.Direction = dir.normalized;
                }
                obj.Pos = nowPos;
                // Once t passes zero the apex is reached, and the fall continues on the same
                // curve.
                if (yMoveTime < 0)
                {
                    stage = MoveStage.DOWNNING;
                    downTime = Mathf.Sqrt(2f * (nowPos.y - targetHeight) / gravity);
                }
            }
        }

        public bool Play(BaseObject obj, Vector3 targetWillPos)
        {
            return Play(obj, targetWillPos, 0);
        }

        public bool Play(BaseObject obj, Vector3 targetWillPos, float baseHeight)
        {
            return Play(obj, targetWillPos, baseHeight, 49.8f);
        }

        /// <summary>
        /// 开始抛物线运动
        /// </summary>
        public bool Play(BaseObject obj, Vector3 targetWillPos,float baseHeight,float g)
        {
            // Arc height is a third of the straight-line distance, vertical difference included,
            // plus baseHeight. A target 30 units away with baseHeight 0 gives a height of 10.
            float vecHorizon = (targetWillPos - obj.Pos).magnitude / 3f;
            float height = vecHorizon + baseHeight;
            return PlayWithHeight(obj, targetWillPos, height,g);
        }

        public bool PlayWithHeight(BaseObject obj, Vector3 targetWillPos, float height)
        {
            return PlayWithHeight(obj, targetWillPos, height, 49.8f);
        }

        /// <summary>
        /// 以指定高度开始抛物线运动
        /// </summary>
        public bool PlayWithHeight(BaseObject obj, Vector3 targetWillPos, float height,float g)
        {
            // OnPlay fires before obj.Pos is read, so a handler that moves obj changes the start
            // point.
            OnPlay(obj);
            moving = true;
            Vector3 zx = targetWillPos - obj.Pos;
            zx.y = 0;
            float distance = zx.magnitude;
            zxDir = zx.normalized;
            nowPos = obj.Pos;
            middlePos = nowPos+ zx / 2f;
            middlePos.y = nowPos.y+height;
            targetPos = targetWillPos;
            gravity = g;
            isOnFloor = false;
            stage = MoveStage.UPING;
            moveTime = 0;
            
            // Flattening this local copy makes zxDistance a horizontal distance, equal to
            // distance.
            targetWillPos.y = obj.Pos.y;

            zxDistance = Vector3.Distance(targetWillPos, obj.Pos);
            moveHeight = obj.Pos.y + height;
            targetHeight = targetPos.y;
            // This is the time to fall from the apex, sqrt(2*height/g). Height 10 with g 49.8
            // gives about 0.634 s. The horizontal leg gets twice that, so a 30-unit distance gives
            // a speed of about 23.7 per second.
            yMoveTime = Mathf.Sqrt(2f * height / gravity);
            zxMoveTime = yMoveTime*2f;
            zxMoveSpeed = distance / zxMoveTime;
            return true;
        }

        public void Stop(BaseObject obj)
        {
            if (!moving)
                return;
            // Ends the move through OnMoveEnd without moving obj, leaving it wherever it is on the
            // arc.
            OnMoveEnd(obj);
        }
    }
}
