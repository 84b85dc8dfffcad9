using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Basis
{
    public delegate void PoolItemHandler<T>(T item);
    public delegate void PoolBuildCompletedHandler(bool isGrowupButUnStable);

    /// <summary>
    /// Pool of copies of one template object. Build makes the template copy (TemplateEvent) and
    /// count copies of it (BuildEvent each); Generate hands one out (GenerateEvent), growing the
    /// pool when all are out, and Collect takes it back (CollectEvent).
    /// </summary>
    public class PoolGenerator<T> where T : Object
    {
        /// <summary>
        /// How many copies are added when the pool runs dry: a positive step adds that many, a
        /// negative one multiplies the pool's size by its magnitude, 0 adds one.
        /// </summary>
        public int growStep = 1;

        public event PoolItemHandler<T> TemplateEvent;
        public event PoolItemHandler<T> BuildEvent;
        public event PoolItemHandler<T> GenerateEvent;
        public event PoolItemHandler<T> CollectEvent;

        /// <summary>
        /// Raised after Build with false, and with true each time the pool grew past its size.
        /// </summary>
        public event PoolBuildCompletedHandler BuildCompletedEvent;

        T template;
        List<T> all = new List<T>();
        Stack<T> free = new Stack<T>();

        /// <summary>
        /// Builds the pool from source. The copies are made at once; isAsync is kept for callers
        /// that ask for it and changes nothing here.
        /// </summary>
        public void Build(T source, int count, bool isAsync)
        {
            Clear();
            if (source == null)
            {
                return;
            }
            template = Object.Instantiate(source);
            if (TemplateEvent != null)
            {
                TemplateEvent(template);
            }
            Grow(count);
            if (BuildCompletedEvent != null)
            {
                BuildCompletedEvent(false);
            }
        }

        public T Generate()
        {
            if (free.Count == 0)
            {
                if (template == null)
                {
                    return null;
                }
                int step = growStep > 0 ? growStep : growStep < 0 ? all.Count * (-growStep - 1) : 1;
                Grow(step > 0 ? step : 1);
                if (BuildCompletedEvent != null)
                {
                    BuildCompletedEvent(true);
                }
            }
            T item = free.Pop();
            if (GenerateEvent != null)
            {
                GenerateEvent(item);
            }
            return item;
        }

        /// <summary>
        /// Takes back an item handed out by Generate; anything else, or an item already back, is
        /// ignored.
        /// </summary>
        public void Collect(T item)
        {
            if (item == null || !all.Contains(item) || free.Contains(item))
            {
                return;
            }
            if (CollectEvent != null)
            {
                CollectEvent(item);
            }
            free.Push(item);
        }

        public void CollectAll()
        {
            for (int i = 0; i < all.Count; i++)
            {
                Collect(all[i]);
            }
        }

        /// <summary>
        /// Destroys every copy and the template.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < all.Count; i++)
            {
                if (all[i] != null)
                {
                    Object.Destroy(ObjectOf(all[i]));
                }
            }
            all.Clear();
            free.Clear();
            if (template != null)
            {
                Object.Destroy(ObjectOf(template));
                template = null;
            }
        }

        void Grow(int count)
        {
            for (int i = 0; i < count; i++)
            {
                T item = Object.Instantiate(template);
                all.Add(item);
                if (BuildEvent != null)
                {
                    BuildEvent(item);
                }
                free.Push(item);
            }
        }

        static Object ObjectOf(T item)
        {
            Component component = item as Component;
            return component != null ? (Object)component.gameObject : item;
        }
    }
}
