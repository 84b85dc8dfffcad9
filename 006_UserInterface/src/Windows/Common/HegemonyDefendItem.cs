/*
 * Holds the widgets for one building's defence row, which HegemonyDefendTemplate fills: lock and
 * open state roots, name, level, hero count labels, servant slot containers and a texture.
 */
using GameObj;
using UnityEngine;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
    public class HegemonyDefendItem:MonoBehaviour
    {
        public UILabel defendHeroLabel =null;

        public UILabel reforceHeroLabel = null;

        public UILabel buildingLevel = null;

        public GameObject defHeroItemContainer = null;

        public GameObject defHeroItemLabelContainer = null;

        public UILabel buildingName = null;

        public GameObject lockStatus = null;

        public GameObject openStatus = null;

        public UILabel lockLabel = null;

        public UITexture buildTexture = null;

    }
}
