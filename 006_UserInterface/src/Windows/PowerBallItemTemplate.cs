/*
 * Shows one power ball slot. ShowFull turns the ball on and, when it was hidden, sends OnClick to
 * _effect2. ShowEmpty(a) hides everything when a is zero and otherwise shows the ball with a
 * partial glow at alpha a. canUse records whether the slot currently has charge, and
 * OnEffect2Component re-activates the ball only while it does.
 */
using CoreSystem.Asset;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/PowerBallItemTemplate")]
    public sealed class PowerBallItemTemplate : UIDataSource
    {
        [SerializeField]
        private GameObject _powerBall = null;
        [SerializeField]
        private UITexture _effect1 = null;
        [SerializeField]
        private GameObject _effect2 = null;

        private bool canUse = false;

        public void ShowFull()
        {
            if (_powerBall == null)
            {
                return;
            }

            if (!_powerBall.activeSelf)
            {
                canUse = true;
                _powerBall.SetActive(true);
                // Sent only when the ball was hidden, so repeated ShowFull calls do not replay it;
                // DontRequireReceiver avoids an error if no component handles OnClick.
                _effect2.SendMessage("OnClick", true, SendMessageOptions.DontRequireReceiver);
           
            }
            if (_effect1.gameObject.activeSelf)
            {
                _effect1.gameObject.SetActive(false);
            }
        }

        public void ShowEmpty(float a)
        {
            if (_powerBall == null)
            {
                return;
            }

            // Example: a = 0 hides the glow and the ball, while a = 0.5 shows the ball with the
            // glow at half alpha. Only an exact zero counts as empty.
            if (a == 0)
            {
                canUse = false;
                if (_effect1.gameObject.activeSelf)
                {
                    _effect1.gameObject.SetActive(false);
                }

                if (_powerBall.activeSelf)
                {
                    _powerBall.SetActive(false);
                }
            }
            else
            {
                canUse = true;
                if (!_effect1.gameObject.activeSelf)
                {
                    _effect1.gameObject.SetActive(true);
                }

                _effect1.alpha = a;

                if (!_powerBall.activeSelf)
                {
                    _powerBall.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Re-shows the ball only while canUse is set, so a slot emptied in the meantime stays
        /// hidden.
        /// </summary>
        public void OnEffect2Component()
        {
            if (canUse)
            {
                _powerBall.SetActive(true);
            }
        }



    }

}
