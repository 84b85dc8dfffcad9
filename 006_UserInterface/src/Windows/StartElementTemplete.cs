/*
 * A single star that collects the tweeners on its own GameObject in Awake. PlayTweeners rewinds
 * and replays all of them, which lets StartsEffectControl show the star again for each new result.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/StartElementTemplete")]
    public sealed class StartElementTemplete : UIDataSource 
    {
        private List<UITweener> tweenerList = new List<UITweener>();

        void Awake()
        {
            UITweener[] tweeners = gameObject.GetComponents<UITweener>();
            tweenerList.AddRange(tweeners);
        }

        public void PlayTweeners()
        {
            for (int cnt = 0; cnt < tweenerList.Count; cnt++)
            {
                tweenerList[cnt].ResetToBeginning();
                tweenerList[cnt].Play(true);
            }
        }
    }
}
