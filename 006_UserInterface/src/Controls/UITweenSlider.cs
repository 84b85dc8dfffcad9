/*
 * Animates a change of value across two stacked sliders: the new value is applied to one slider at
 * once, and the other slides toward it at a constant rate. When the value rises, the bottom slider
 * jumps to the target and the top one grows; when it falls, the top one drops and the bottom one
 * shrinks. StartSliderTween sets up the tween, and Update advances it through PlayerTween until
 * the two sliders meet.
 */
using UnityEngine;
using UserInterface.Basis;
using CoreSystem.Basis;

namespace UserInterface.Controls
{
    public class UITweenSlider : MonoBehaviour
    {
        [SerializeField]
        private UISlider _topSlider = null;
        [SerializeField]
        private UISlider _bottomSlider = null;

        private float _startTime = 0.0f;

        private bool _isTween = false;
        private bool _isAdd = false;
        private float _defValue = 0f;
        private float _tempVlaue = 0.1f;
        /// <summary>
        /// Because it starts at 0.00001, a first request for 0 is not skipped as a repeat.
        /// </summary>
        private float _lastValue = 0.00001f;

        public void StartSliderTween(float value, float time)
        {
            if (_lastValue == value) return;
            _lastValue = value;
           
            // A new request first finishes any running tween by snapping the moving slider to the
            // fixed one.
            if (_isTween == true)
            {
                if (_isAdd == true)
                {
                    _topSlider.value = _bottomSlider.value;
                }
                else
                {
                    _bottomSlider.value = _topSlider.value;
                }
                _isTween = false;
            }
            if (_topSlider.value > _lastValue)
            {
                _topSlider.value = _lastValue;
                _defValue = _bottomSlider.value;
                _isAdd = false;

            }
            else if (_topSlider.value < _lastValue)
            {
                _bottomSlider.value = _lastValue;
                _defValue = _topSlider.value;
                _isAdd = true;

            }
            _startTime = Time.realtimeSinceStartup;
            // Rate per second. For example, moving the top from 0.2 to 0.8 over 2 s gives 0.3, so
            // the top reads 0.5 after 1 s; a time of 0 or less covers the gap in one second.
            _tempVlaue = time <= 0f ? _bottomSlider.value - _topSlider.value : (_bottomSlider.value - _topSlider.value)/time;
           _isTween = true;

        }
	    void Update ()
        {
            if (_isTween == true)
            {
                _isTween = PlayerTween(_isAdd);
            }
	    }

        /// <summary>
        /// Returns true while a gap remains; once the moving slider passes the other, it is snapped
        /// to it and false ends the tween.
        /// </summary>
        bool PlayerTween(bool bol)
        {
            if (_topSlider.value < _bottomSlider.value)
            {
                if (bol == true)
                {
                    _topSlider.value = _defValue + (Time.realtimeSinceStartup - _startTime) * _tempVlaue;
                }
                else
                {
                    _bottomSlider.value = _defValue - (Time.realtimeSinceStartup - _startTime) * _tempVlaue;
                }
                return true;
            }
            if (bol == true)
            {
                _topSlider.value = _bottomSlider.value;
            }
            else
            {
                _bottomSlider.value = _topSlider.value;
            }
            return false;
        }
    }
}
