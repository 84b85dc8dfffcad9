/*
 * Plays the result stars one after another. FillData hides every star and stores how many to play.
 * OnMainTweenComplete shows star 0, and each OnStartTweenComplete shows the next star until the
 * count is reached. For example, with a count of 3, stars 0, 1 and 2 play in turn, and the
 * completion of star 2 stops the chain because 2 + 1 equals 3.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/StartsEffectControl")]
    public sealed class StartsEffectControl : UIDataSource
    {
        [SerializeField]
        private StartElementTemplete[] starts = null;       //星星元素

        private int startCnt = 0;                           //需要播放的星星数量

        private int curPlayIndex = 0;                       //当前播放的星星索引

        //-------------------------------Fill data-------------------------------
        public void FillData(int cnt)
        {
            // Stars are hidden first so fewer stars than last time never leaves extra ones
            // showing.
            ResetStarts();
            startCnt = cnt;
            curPlayIndex = 0;
        }

        //-------------------------------Tween events-------------------------------
        public void OnMainTweenComplete()
        {
            // With zero stars, as after a failed mission, no star is shown.
            if (0 == startCnt) return;
            PlayStartTween(0);
        }

        public void OnStartTweenComplete()
        {
            if (curPlayIndex + 1 == startCnt) return;
            PlayStartTween(curPlayIndex + 1);
        }

        //------------------------------辅助函数------------------------------
        private void PlayStartTween(int index)
        {
            // Each star is activated, then its tweeners are restarted, and curPlayIndex records it
            // for the next completion callback.
            starts[index].gameObject.SetActive(true);
            starts[index].PlayTweeners();
            curPlayIndex = index;
        }

        private void ResetStarts()
        {
            for (int cnt = 0; cnt < starts.Length; cnt++)
            {
                if (starts[cnt].gameObject.activeSelf) starts[cnt].gameObject.SetActive(false);
            }
        }
    }
}
