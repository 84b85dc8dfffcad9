using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// The jianghu window that the tool bar opens; email attachments show their items on it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIPanels/JianghuWindow")]
    public class JianghuWindow : UIWindow
    {
    }
}
