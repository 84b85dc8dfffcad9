/*
 * Holds the four display states of a food item on the offering cooking pot: eaten or not, each in
 * colour and in grey.
 */
using UnityEngine;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 供奉烹饪锅表现脚本对象
    /// </summary>
    public class FoodTextureStatus : MonoBehaviour
    {
        public GameObject FoodNotEat = null;                                //彩色未食用状态
        public GameObject FoodEaten = null;
        public GameObject FoodNotEatGray = null;
        public GameObject FoodEatenGray = null;
    }
}
