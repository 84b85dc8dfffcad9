using UnityEngine;
using GameObj.Assistant;
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    /// <summary>
    /// Parsed form of one visual effect in a guide step.
    /// </summary>
    public class GuideEffectDataHelper
    {
        //Define of Loaded data
        public GuideEffectData defData;
        public sbyte effectType;  //this Guide effect type
        public Vector3 effectPos;  //this Guide effect pos
        public Vector3 effectRotation;  //this Guide effect rotation
        public Vector2 effectScale;  //this Guide effect scale
        public string effectParam;  // this Guide effect parameter

        public GuideEffectDataHelper(GuideEffectData effectData)
        {
            defData = effectData;
            effectType = defData.type_;
            effectParam = defData.param_;
            // Position, rotation and scale are comma-separated strings such as "1,2,3".
            effectPos = StringFormatHelper.Instance.FormatStringToVector3(defData.position_, ',');
            effectRotation = StringFormatHelper.Instance.FormatStringToVector3(defData.rotation_, ',');
            // The parsed Vector3 is converted implicitly to Vector2, so any third component is
            // dropped.
            effectScale = StringFormatHelper.Instance.FormatStringToVector3(defData.scale_, ',');
        }
    }
}
