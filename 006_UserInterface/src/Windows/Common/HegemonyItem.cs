/*
 * Holds inspector-assigned references to one building entry's labels, building texture, level-up
 * cost and button, lock sprite and level, lock and open state objects, and level-up tween. It
 * declares no methods, so other scripts must read and set these references.
 */
namespace UserInterface.Windows.Common
{
    using GameObj.Configs;
    using UnityEngine;

    public class HegemonyItem : MonoBehaviour
    {
        public UILabel itemName = null;
        public UILabel itemLevel = null;
        public UITexture buildingTexture = null;
        public UILabel decsLabel_1 = null;
        public UILabel decsLabel_2 = null;
        public UILabel defendAddLabel_1 = null;
        public UILabel defendAddLabel_2 = null;
        public UILabel levelUpCost = null;
        public UISprite levelUpBtn = null;
        public UISprite lockSprite = null;
        public UILabel lockLevel = null;
        public GameObject lockBackground = null;
        public GameObject lockStatus = null;
        public GameObject openStatus = null;
        public UIPlayTween _build_level_up = null;
    }
}
