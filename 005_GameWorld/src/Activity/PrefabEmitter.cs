/*
 * Emit only raises a counter of queued copies. Update drains that counter once a frame, as far as
 * the interval, the capacity and a set Prefab allow. Spawn instantiates a copy, reuses or adds its
 * PrefabParticle to start the flight, and forwards the copy's trigger events. Copies destroyed
 * elsewhere drop out of the list at the next Update, which frees capacity. PrefabParticle works
 * out its position from its start time on every frame, so no further calls are needed after Fly.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using EngineCommon.Components;
using GameObj.Assistant;
using UnityEngine;

namespace GameWorld.Activity
{
    /// <summary>
    /// Throws copies of Prefab out of its object: each Emit queues Count copies, one leaves every
    /// Interval seconds, flies in an arc of Height to a point RadiusMin..RadiusMax away in FlyTime
    /// seconds and lands under ScenePath. At most Capacity copies are out at once. A copy touching
    /// a trigger is reported through OnTrigger.
    /// </summary>
    public class PrefabEmitter : MonoBehaviour
    {
        public GameObject Prefab = null;
        public int Capacity = 10;
        public int Count = 1;
        public float Interval = 0.1f;
        public float Height = 4f;
        public float FlyTime = 0.5f;
        public float RadiusMin = 4f;
        public float RadiusMax = 6f;
        public string ScenePath = string.Empty;

        public event Param1Handler<GameObject> OnEmit;
        public event Param2Handler<TriggerObject, TriggerEventArgs> OnTrigger;

        /// <summary>
        /// Live copies, which count against Capacity. Entries can turn null when Unity destroys
        /// their object.
        /// </summary>
        private List<PrefabParticle> particles = new List<PrefabParticle>();
        /// <summary>
        /// Copies asked for by Emit but not yet spawned. They wait across frames while the emitter
        /// is at Capacity or Prefab is null.
        /// </summary>
        private int pending = 0;
        /// <summary>
        /// Earliest Time.time at which the next copy may leave.
        /// </summary>
        private float nextTime = 0f;

        public void Init()
        {
            // nextTime is not reset here, so the first spawn after Init can still wait out the
            // previous interval.
            DestroyAll();
            pending = 0;
        }

        public void Emit()
        {
            // Calls add up: two Emits with Count 3 queue 6 copies.
            pending += Count;
        }

        public void DestroyAll()
        {
            // Copies that have already been destroyed read as null and are skipped. The list is
            // cleared afterwards either way.
            for (int i = particles.Count - 1; i >= 0; --i)
            {
                if (particles[i] != null)
                {
                    particles[i].Destroy();
                }
            }
            particles.Clear();
        }

        void Update()
        {
            // A destroyed Unity object compares equal to null, so this frees its slot under
            // Capacity.
            particles.RemoveAll(p => p == null);
            // Once one copy spawns, nextTime moves past the current time, so at most one copy
            // leaves per frame while Interval is positive. With Interval 0 or less, the loop keeps
            // spawning until pending or Capacity runs out.
            while (pending > 0 && Time.time >= nextTime && particles.Count < Capacity && Prefab != null)
            {
                --pending;
                // The next time is measured from now, not from the old nextTime, so slow frames do
                // not cause a burst of catch-up spawns.
                nextTime = Time.time + Interval;
                Spawn();
            }
        }

        private void Spawn()
        {
            GameObject go = (GameObject)Object.Instantiate(Prefab);
            go.SetActive(true);
            if (!string.IsNullOrEmpty(ScenePath))
            {
                // The parent is changed before Fly sets the position, so the start point is the
                // emitter's position even under a new parent.
                go.transform.parent = CategoryHelper.GetObject(ScenePath);
            }
            Vector3 from = transform.position;
            float angle = Random.Range(0f, 2f * Mathf.PI);
            float radius = Random.Range(RadiusMin, RadiusMax);
            // The landing point lies on the horizontal plane at the emitter's height, at a random
            // angle and distance. For example, angle 0 and radius 5 give from + (5, 0, 0).
            Vector3 to = from + new Vector3(Mathf.Cos(angle) * radius, 0f, Mathf.Sin(angle) * radius);

            // A PrefabParticle already on the prefab is reused; one is added only if it is
            // missing.
            PrefabParticle particle = go.GetComponent<PrefabParticle>();
            if (particle == null)
            {
                particle = go.AddComponent<PrefabParticle>();
            }
            particle.Fly(from, to, Height, FlyTime);
            particles.Add(particle);

            TriggerObject trigger = go.GetComponent<TriggerObject>();
            if (trigger != null)
            {
                // The handler reads OnTrigger when the trigger fires, so subscribers added after
                // the spawn are still called.
                trigger.TriggerEvent += (obj, args) =>
                {
                    if (OnTrigger != null)
                    {
                        OnTrigger(obj, args);
                    }
                };
            }
            // OnEmit runs after the flight has started, so the handler sees the copy at its start
            // point.
            if (OnEmit != null)
            {
                OnEmit(go);
            }
        }

        void OnDestroy()
        {
            // Every remaining copy is destroyed together with the emitter.
            DestroyAll();
        }
    }

    /// <summary>
    /// One copy thrown by a PrefabEmitter: it follows its arc, then stays where it landed until
    /// Destroy.
    /// </summary>
    public class PrefabParticle : MonoBehaviour
    {
        private Vector3 from;
        private Vector3 to;
        private float height;
        private float flyTime;
        private float startTime;

        public void Fly(Vector3 from, Vector3 to, float height, float flyTime)
        {
            this.from = from;
            this.to = to;
            this.height = height;
            this.flyTime = flyTime;
            startTime = Time.time;
            transform.position = from;
        }

        void Update()
        {
            // t is the share of the flight completed, clamped to 0..1. A FlyTime of 0 or less
            // lands the copy at once.
            float t = flyTime <= 0f ? 1f : Mathf.Clamp01((Time.time - startTime) / flyTime);
            Vector3 pos = Vector3.Lerp(from, to, t);
            // The height 4·h·t·(1−t) is 0 at both ends and peaks at h halfway. With h = 4 and t =
            // 0.5, that is 4·4·0.25 = 4.
            pos.y += 4f * height * t * (1f - t);
            transform.position = pos;
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
