/*
 * Two buff event contracts with the same five callbacks: attach, period, passive stage, detach and
 * interrupt. IBuffComponentListenner passes no creature. IBuffListenner prepends the creature to
 * every call, so one listener can tell creatures apart. Each call carries the buff class ID, the
 * current level, the layer count and an event data list.
 */
using GameData.DataDefs;
using UnityEngine;

namespace GameObj.Interfaces
{
    public interface IBuffComponentListenner
    {

        /// <summary>
        /// Only attach also receives the info of the object that added the buff.
        /// </summary>
        void OnBuffAttach(BaseObjectInfo adder, short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffPeriod(short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffPassiveStage(short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffDetach(short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffInterrupt(short classId, int curLevel, int layerCount, EventDataList eventDataLst);

    }

    public interface IBuffListenner
    {
        void OnBuffAttach(Creature creature, BaseObjectInfo adder, short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffPeriod(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffPassiveStage(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffDetach(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst);

        void OnBuffInterrupt(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst);
    }
}
