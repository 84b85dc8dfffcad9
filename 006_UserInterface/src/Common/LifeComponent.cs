using CoreSystem.Basis;
using UnityEngine;

namespace UserInterface.Common
{
    /// <summary>
    /// Ends its object's life after lifeFrame frames or lifeTime seconds (whichever is set), checked
    /// in Update or, for RenderSceneAfter, in LateUpdate. At the end it raises LateUpdateEvent, then
    /// hands the object to destroyMethod, or destroys it; with destroySelf only this component goes.
    /// </summary>
    public class LifeComponent : MonoBehaviour
    {
        public enum CheckTime
        {
            Update,
            RenderSceneAfter,
        }

        public int lifeFrame = 0;
        public float lifeTime = 0;
        public bool destroySelf = false;
        public CheckTime checkTime = CheckTime.Update;
        public Param1Handler<GameObject> destroyMethod = null;
        public event DefaultHandler LateUpdateEvent;

        private int m_Frames = 0;
        private float m_Time = 0;

        void Update()
        {
            if (checkTime == CheckTime.Update)
                Check();
        }

        void LateUpdate()
        {
            if (checkTime == CheckTime.RenderSceneAfter)
                Check();
        }

        private void Check()
        {
            ++m_Frames;
            m_Time += Time.deltaTime;
            if ((lifeFrame > 0 && m_Frames >= lifeFrame) || (lifeTime > 0 && m_Time >= lifeTime))
            {
                if (LateUpdateEvent != null)
                    LateUpdateEvent();
                if (destroySelf)
                    Destroy(this);
                else if (destroyMethod != null)
                    destroyMethod(gameObject);
                else
                    Destroy(gameObject);
            }
        }
    }
}
