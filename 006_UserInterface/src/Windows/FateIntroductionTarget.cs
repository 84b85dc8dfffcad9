using UnityEngine;
using GameCommon;
using GameData;

using CoreSystem.Layers;
using CoreSystem.Basis;
using CoreSystem.PackBase;

namespace UserInterface.Windows
{
    /// <summary>
    /// One source row: the config entry plus whether it was open when the window last loaded.
    /// </summary>
    public class FateIntroductionTarget
    {

        public bool isOpenTarget;


        public FateIntroduction curTargeFateIntroduction;
    }
}
