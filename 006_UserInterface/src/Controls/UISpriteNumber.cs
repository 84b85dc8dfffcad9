/*
 * Shows a signed integer of up to five digits, with one UISprite per digit position plus an
 * optional sign sprite. Awake builds the sprite names for the digits 0 to 9 and for plus and minus
 * from one prefix. Setting value runs Reposition, which splits the clamped magnitude into digits
 * and hides leading zeros. It then lays out the visible sprites for the chosen alignment, assigns
 * each digit's sprite name and updates the sign. Alpha and color are pushed straight to every
 * assigned sprite without any relayout. Sprite names come from m_KeyMap, so a digit can only be
 * shown after it has been filled.
 */
namespace UserInterface.Controls
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 使用单个图片表示每一位数字的数字控件
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/UISpriteNumber")]
    public sealed class UISpriteNumber : MonoBehaviour
    {
        /// <summary>
        /// This is the largest magnitude the five positions can show; larger values are clamped, so
        /// 123456 displays as 99999.
        /// </summary>
        private const int maxNumberValue = 99999;

        [SerializeField]
        private TextAlignment m_Alignment = TextAlignment.Center;
        [SerializeField]
        private int m_NumberValue = 0;
        [SerializeField]
        private float m_NumberAlpha = 0f;
        [SerializeField]
        private Color m_NumberColor = Color.white;
        [SerializeField]
        private int m_Spacing = 10;
        [SerializeField]
        private string m_SpriteNamePrefix = string.Empty;
        [SerializeField]
        private bool m_IsShowSign = true;
        [SerializeField]
        private UISprite m_SpriteSign = null;
        [SerializeField]
        private UISprite m_SpriteBit = null;
        [SerializeField]
        private UISprite m_SpriteTen = null;
        [SerializeField]
        private UISprite m_SpriteHundred = null;
        [SerializeField]
        private UISprite m_SpriteThousand = null;
        [SerializeField]
        private UISprite m_SpriteMyria = null;

        /// <summary>
        /// 对应一个数字显示的key名称的列表，键值等于索引
        /// </summary>
        [SerializeField, HideInInspector]
        private List<string> m_KeyMap = new List<string>();

        /// <summary>
        /// This scratch list is reused and cleared on each layout. It holds the visible sprites
        /// from the units position leftwards, with the sign last.
        /// </summary>
        private List<UISprite> m_TempList = new List<UISprite>();

        /// <summary>
        /// 加号的key名称
        /// </summary>
        [HideInInspector, SerializeField]
        private string m_PlusSpriteName = string.Empty;
        /// <summary>
        /// 减号的key的名称
        /// </summary>
        [HideInInspector, SerializeField]
        private string m_MinusSpriteName = string.Empty;

        /// <summary>
        /// 数值
        /// </summary>
        public int value
        {
            get { return m_NumberValue; }
            // Assigning the current value returns early without a relayout.
            set { ApplyValue(value); }
        }
        /// <summary>
        /// 透明度
        /// </summary>
        public float alpha
        {
            get { return m_NumberAlpha; }
            set { ApplyAlpha(value); }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public Color color
        {
            get { return m_NumberColor; }
            set { ApplyColor(value); }
        }
        /// <summary>
        /// 标记（加负号）是否显示
        /// </summary>
        public bool sign
        {
            get
            {
                // The sign counts as shown only when it is enabled and a sign sprite is assigned;
                // ApplySign and the layout both test this.
                return m_IsShowSign && m_SpriteSign != null;
            }
            set
            {
                m_IsShowSign = value;
                // This only toggles and names the sign sprite; whether the sign takes a slot in
                // the layout is decided on the next Reposition.
                ApplySign(m_NumberValue, value);
            }
        }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public TextAlignment alignment
        {
            get { return m_Alignment; }
            set
            {
                m_Alignment = value;
                Reposition();
            }
        }

        private void Awake()
        {
            // Names are rebuilt from the prefix on every Awake, replacing any serialized list.
            // With prefix "n" they are "n0" to "n9", "nPlus" and "nMinus".
            m_KeyMap = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                m_KeyMap.Add(m_SpriteNamePrefix + i);
            }

            m_PlusSpriteName = m_SpriteNamePrefix + "Plus";
            m_MinusSpriteName = m_SpriteNamePrefix+ "Minus";
        }

        private void ApplyValue(int newValue)
        {
            if (m_NumberValue == newValue)
            {
                return;
            }

            m_NumberValue = newValue;
            Reposition();
        }

        private void ApplyAlpha(float newAlpha)
        {
            m_NumberAlpha = newAlpha;
            if(m_SpriteSign != null)
            {
                m_SpriteSign.alpha = newAlpha;
            }

            if (m_SpriteBit != null)
            {
                m_SpriteBit.alpha = newAlpha;
            }

            if (m_SpriteTen != null)
            {
                m_SpriteTen.alpha = newAlpha;
            }

            if (m_SpriteHundred != null)
            {
                m_SpriteHundred.alpha = newAlpha;
            }

            if (m_SpriteThousand != null)
            {
                m_SpriteThousand.alpha = newAlpha;
            }

            if (m_SpriteMyria != null)
            {
                m_SpriteMyria.alpha = newAlpha;
            }
        }

        private void ApplyColor(Color newColor)
        {
            m_NumberColor = newColor;
            if (m_SpriteSign != null)
            {
                m_SpriteSign.color = newColor;
            }

            if (m_SpriteBit != null)
            {
                m_SpriteBit.color = newColor;
            }

            if (m_SpriteTen != null)
            {
                m_SpriteTen.color = newColor;
            }

            if (m_SpriteHundred != null)
            {
                m_SpriteHundred.color = newColor;
            }

            if (m_SpriteThousand != null)
            {
                m_SpriteThousand.color = newColor;
            }

            if (m_SpriteMyria != null)
            {
                m_SpriteMyria.color = newColor;
            }
        }
        private void ApplySign(int value, bool isShow)
        {
            m_IsShowSign = isShow;

            // The sign is hidden for a value of 0 even when enabled; otherwise a value of 0 or
            // above gets the plus name and a negative value the minus name.
            SetActive(m_SpriteSign, m_IsShowSign && value != 0);
            if (!sign)
            {
                return;
            }

            if (value >= 0)
            {
                m_SpriteSign.spriteName = m_PlusSpriteName;
            }
            else
            {
                m_SpriteSign.spriteName = m_MinusSpriteName;
            }
        }

        [ContextMenu("Reset")]
        private void Reset()
        {
            int temp = m_NumberValue;
            m_NumberValue = maxNumberValue;
            Reposition();

            SetActive(m_SpriteMyria, 0, true);
            SetActive(m_SpriteThousand, 0, true);
            SetActive(m_SpriteHundred, 0, true);
            SetActive(m_SpriteTen, 0, true);
            SetActive(m_SpriteBit, 0, true);

            ApplySign(m_NumberValue, true);

            m_NumberValue = temp;
        }

        [ContextMenu("Refresh")]
        private void Reposition()
        {
            int num = Math.Abs(m_NumberValue);
            num = Math.Min(num, maxNumberValue);

            int myria = num / 10000;
            int thousand = num % 10000 / 1000;
            int hundred = num % 1000 / 100;
            int ten = num % 100 / 10;
            int bit = num % 10;

            // A position is visible once it or any higher position is nonzero, which hides only
            // leading zeros. For 1203 the flags are false, true, true, true, true, so the inner
            // zero shows; for 0 every flag is false and no digit is shown.
            bool isValid = myria != 0;
            bool myriaValid = isValid;
            isValid |= thousand != 0;
            bool thousandValid = isValid;
            isValid |= hundred != 0;
            bool hundredValid = isValid;
            isValid |= ten != 0;
            bool tenValid = isValid;
            isValid |= bit != 0;
            bool bitValid = isValid;

            // Positions are computed from the sprites' current widths before their names and
            // active states are updated below.
            Reposition(bitValid, tenValid, hundredValid, thousandValid, myriaValid);

            SetActive(m_SpriteMyria, myria, myriaValid);
            SetActive(m_SpriteThousand, thousand, thousandValid);
            SetActive(m_SpriteHundred, hundred, hundredValid);
            SetActive(m_SpriteTen, ten, tenValid);
            SetActive(m_SpriteBit, bit, bitValid);

            ApplySign(m_NumberValue, m_IsShowSign);
        }

        private void Reposition(bool bit, bool ten, bool hundred, bool thousand, bool myria)
        {
            m_TempList.Clear();

            if (bit && m_SpriteBit != null)
            {
                m_TempList.Add(m_SpriteBit);
            }

            if (ten && m_SpriteTen != null)
            {
                m_TempList.Add(m_SpriteTen);
            }

            if (hundred && m_SpriteHundred != null)
            {
                m_TempList.Add(m_SpriteHundred);
            }

            if (thousand && m_SpriteThousand != null)
            {
                m_TempList.Add(m_SpriteThousand);
            }

            if (myria && m_SpriteMyria != null)
            {
                m_TempList.Add(m_SpriteMyria);
            }

            // The sign is added only when at least one digit is visible, which places it after the
            // highest digit, on the left.
            if (m_TempList.Count != 0 && sign)
            {
                m_TempList.Add(m_SpriteSign);
            }


            if (m_TempList.Count == 0)
            {
                return;
            }

            // 现在的位置按由右向左的方向生成，宽度值就为前一位数字的宽度+间距
            // 如果是左对齐，就要从新计算位置
            if (m_Alignment == TextAlignment.Left)
            {
                // This walks from the sign or highest digit down to the units, placing the
                // leftmost sprite at x = 0 and growing rightwards. With three digits 20 wide and
                // spacing 10, the x values are 0, 30 and 60, with the units at 60.
                int xOffset = 0;
                for (int index = m_TempList.Count - 1; index >= 0; --index)
                {
                    var sprite = m_TempList[index];
                    sprite.transform.localPosition = new Vector3(xOffset, 0, 0);
                    xOffset += sprite.width + m_Spacing; // 会增加间距
                }
                
            }
            else if (m_Alignment == TextAlignment.Center)
            {
                // The total includes spacing after every sprite: three sprites 20 wide with
                // spacing 10 give 90. Placement then starts at 45 and steps left, giving 45, 15
                // and -15.
                int totalWidth = 0;
                for(int index = 0; index < m_TempList.Count; ++index)
                {
                    totalWidth += m_TempList[index].width + m_Spacing;
                }
                int xOffset = totalWidth / 2;
                for(int index = 0; index < m_TempList.Count; ++index)
                {
                    var sprite = m_TempList[index];
                    sprite.transform.localPosition = new Vector3(xOffset, 0, 0);
                    xOffset -= sprite.width + m_Spacing; // 会增加间距
                }
            }
            else
            {
                // This is the right alignment used for any other value: the units sit at x = 0 and
                // each higher position steps left by its width plus spacing, giving 0, -30 and -60
                // in the example above.
                int xOffset = 0;
                for(int index = 0; index < m_TempList.Count; ++index)
                {
                    var sprite = m_TempList[index];
                    sprite.transform.localPosition = new Vector3(xOffset, 0, 0);
                    xOffset -= sprite.width + m_Spacing; // 会增加间距
                }
            }
        }

        private void SetActive(UISprite sprite, int value, bool isActive)
        {
            if (sprite == null)
            {
                return;
            }

            SetActive(sprite, isActive);
            
            // Only active positions get a new name, so a hidden position keeps its old sprite;
            // value must be 0 to 9 to index m_KeyMap.
            if (isActive)
            {
                sprite.spriteName = m_KeyMap[value];
            }
        }

        private void SetActive(Component componet, bool isActive)
        {
            if (componet == null)
            {
                return;
            }

            // SetActive on the game object is called only when its own active flag differs from
            // the wanted state.
            if (componet.gameObject.activeSelf != isActive)
            {
                componet.gameObject.SetActive(isActive);
            }
        }
    }
}
