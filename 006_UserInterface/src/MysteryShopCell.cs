/*
 * Holds the widget references for one mystery-shop slot; MysteryShopTemplate fills these in and
 * reads _index back when a purchase is made.
 */
using UnityEngine;

public class MysteryShopCell : MonoBehaviour {
    public UserInterface.Windows.UIGridItem _gird = null;
    public UILabel _name = null;
    public UILabel _num = null;
    public UILabel _cost = null;
    public GameObject halfCost = null;
    public UITexture _res_icon = null;
    public GameObject buyOut = null;
    public UserInterface.Controls.UIButtonControl _btn_ctrl = null;
    [HideInInspector]
    public int _index = 0;
}
