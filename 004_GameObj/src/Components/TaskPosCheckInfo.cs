/*
 * Data holder pairing a task ID and position number with a world position and distance.
 */
using System;
using UnityEngine;
namespace GameObj.Components
{
    public class TaskPosCheckInfo
    {
        public SByte posNo;
        public Vector3 pos;
        public float distance;
        public Int16 taskID;
    }
}
