/*
 * Pairs a fate-introduction config entry with its computed open state, used for sorting and for
 * binding rows.
 */
using UnityEngine;
using GameCommon;
using GameData;

using CoreSystem.Basis;

namespace UserInterface.Windows
{
    public class FateIntroductionTarget
    {

        public bool isOpenTarget;


        public FateIntroduction curTargeFateIntroduction;
    }
}
