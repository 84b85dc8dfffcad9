using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// The defend activity's reward window; openNum counts the rewards shown since the activity
    /// began and isFirstOpen tells the first of them.
    /// </summary>
    [AddComponentMenu("SylaNo/UIPanels/DFActivityRewardWindow")]
    public class DFActivityRewardWindow : UIWindow
    {
        public static int openNum = 0;
        public static bool isFirstOpen = true;
    }
}
