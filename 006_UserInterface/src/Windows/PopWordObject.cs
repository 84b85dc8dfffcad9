/*
 * Holds references for one pop-up word effect (a sprite number, a word sprite, the play-tweens
 * animating each, and TweenColor components driving the background) with no behaviour of its own,
 * so other code plays these pieces.
 */
using UnityEngine;
using UserInterface;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/PopWordObject")]
    public sealed class PopWordObject : MonoBehaviour
    {

        /*
         * 组成结构:
         * 字父节点、数字节点、背景节点
         * 字父节点、数字节点、背景节点
         * 字父节点、数字节点、背景节点
         */
        public UISpriteNumber number = null;
        [SerializeField]
        [HideInInspector]
        public UIPlayTween[] numberTweens = null;
        //这个上面的节点有几个tweenposition，用于控制字的动作
        public UISprite word = null;
        [HideInInspector]
        [SerializeField]
        public UIPlayTween[] wordTweens = null;
        //控制背景动作的是tweencolor的alpha值
        [HideInInspector]
        [SerializeField]
        public TweenColor[] tweenColors = null;
    }
}
