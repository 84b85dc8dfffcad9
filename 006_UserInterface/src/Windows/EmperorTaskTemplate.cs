/*
 * Row component for the emperor task list. The window's FillData writes the labels, chooses which
 * of the four buttons and two textures are active for the task's state, and stores the entry it
 * shows in curTaskData.
 */
using UnityEngine;
using GameObj.Assistant;
using GameData;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/EmperorTaskTemplate")]
    public class EmperorTaskTemplate : UIDataSource
    {
        public ItemTypes itemType;
        public UILabel taskDescLabel = null;
        public UILabel rewardItemNameLabel = null;
        public UILabel rewardItemCountLabel = null;
        public UILabel taskResultLabel = null;
        public GameObject receiveButton = null;
        public GameObject alreadyButton = null;
        public GameObject moveButton = null;
        public GameObject UnopenedButton = null;
        public GameObject CompleteTexture = null;
        public GameObject UnopenedTexture = null;

        /// <summary>
        /// Holds the entry this row last showed. DoSearch and the submit and move handlers read it
        /// to learn the row's task number and battle.
        /// </summary>
        public EmperorTaskData curTaskData = null;
    }
}
