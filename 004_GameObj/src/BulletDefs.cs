/*
 * Stage values for a bullet and the callbacks a bullet listener receives. Fly carries the target
 * and hit data, and hit carries the struck creature and an event list. Stand-by, bomb and destroy
 * follow. Every callback carries the attacker and the bullet ID.
 */
using GameData.DataDefs;
using UnityEngine;

namespace GameObj
{
    /// <summary>
    /// 子弹阶段
    /// </summary>
    public enum BulletStage
    {
        NONE = 0,
        FLYING = 1,
        STANDBY = 2,
        BOMB = 3,
    }

    /// <summary>
    /// 子弹监听器
    /// </summary>
    public interface IBulletListenner
    {
        void OnBulletFly(Creature attacker, int bulletID, short classID, int level, Vector3 targetPos, byte targetType, double hitRate, int hitVal);

        void OnBulletHit(Creature attacker, int bulletID, Creature target, EventDataList eventDataLst);

        void OnBulletStandBy(Creature attacker, int bulletID);

        void OnBulletBomb(Creature attacker, int bulletID);

        void OnBulletDestory(Creature attacker, int bulletID);
    }
}
