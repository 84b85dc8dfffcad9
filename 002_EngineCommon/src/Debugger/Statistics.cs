/*
 * Shows a frames-per-second readout. Update counts frames and elapsed time over each Interval and
 * stores their ratio in m_FPS, and OnGUI draws that value in a box near the bottom-left of the
 * screen.
 */
using UnityEngine;

namespace EngineCommon.Debugger
{
	[AddComponentMenu(EngineCommon.Assistant.EngineUtility.HelperPath + "Statistics")]
    public sealed class Statistics : MonoBehaviour
    {
        public float Interval = 0.5f;         // 更新的时间（秒）
        public int HorizontalLength = 150;    // ape 绘制显示的长度
        public int HorizontalSpace = 15;      // Ape显示
        public int VerticalSpace = 5;         // 垂直方向余出的长度

        private float m_Accumulated = 0.0f;  // 累积的时间
        private int m_Frames = 0;            // 帧数
        private float m_TimeLeft;             // Left Time for current interval
        private float m_FPS;                  // 每一秒的帧率

        void Start()
        {
            // The first reading appears after one Interval; until then m_FPS stays 0.
            m_TimeLeft = Interval;

            // Turns off the GUILayout pass, since OnGUI only uses GUI.Box and GUI.Label with fixed
            // rects.
            useGUILayout = false;
        }

        void Update()
        {
            m_TimeLeft -= Time.deltaTime;
            m_Accumulated += Time.deltaTime;
            ++m_Frames;

            if (m_TimeLeft <= 0.0)
            {
                // Averages over the interval: 30 frames in 0.5 s give 60. The counters then
                // restart.
                m_FPS = m_Frames / m_Accumulated;
                m_TimeLeft = Interval;
                m_Accumulated = 0.0f;
                m_Frames = 0;
            }
        }

        void OnGUI()
        {
            int headerHeight = 25;
            int statisticsHeight = 24;

            int statisticsAreaLines = 1;

            Rect rect;
            rect = new Rect();
            rect.x = HorizontalSpace;
            rect.width = HorizontalLength;
            // With one line and the defaults, the box is 1 × (24 + 5) + 25 − 5 = 49 pixels tall
            // and sits 5 pixels above the bottom edge.
            rect.height = statisticsAreaLines * ( statisticsHeight + VerticalSpace ) + headerHeight - VerticalSpace;
            rect.y = Screen.height - rect.height - VerticalSpace;
            GUI.Box(rect, "Statistics");

            statisticsAreaLines = 0;
            float breakLine = statisticsAreaLines * ( statisticsHeight + VerticalSpace ) + headerHeight;

            rect = new Rect(HorizontalSpace * 2, breakLine, HorizontalLength, statisticsHeight);
            // This replaces the breakLine-based y, so the label sits 5 pixels above the bottom
            // edge inside the box, indented by 2 × HorizontalSpace.
            rect.y = Screen.height - rect.height - VerticalSpace; // 将显示的Area改变到左下角
            GUI.Label(rect, "Current FPS: " + m_FPS.ToString("####.##"));
        }
    }
}
