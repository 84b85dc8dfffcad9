/*
 * Holds app-wide settings on a Unity component so they can be edited in the inspector, with input
 * timing and pixel thresholds grouped in InputSetting. On Awake it adds ImmortalComponent to its
 * own object and initializes the layer helper.
 */
using CoreSystem.Basis;
using CoreSystem.Components;
using GameObj.Assistant;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameWorld
{
    /// <summary>
    /// Serializable lets Unity show and save these fields as part of AppSetting.
    /// </summary>
    [Serializable]
    public class InputSetting
    {
        public float clickInterval = 0.35f;
        public float doubleClickInterval = 0.35f;
        public float slidingMinTime = 0.1f;
        public int slidingMinPixel = 100;
        public float holdingMinTime = 0.2f;
        public bool holdingTosliding = true;
        public bool debugMessage = false;
    }

    [AddComponentMenu("SylaNo/Basis/AppSetting")]
    public class AppSetting : MonoBehaviour
    {
        public string uiRootPath = string.Empty;
        public int lockScreenTime = -1;
        public string accountServer = string.Empty;
        public InputSetting inputSetting = new InputSetting();
        public LayerHelper layerSetting = new LayerHelper();
        public List<string> categoryList = new List<string>();
        public List<string> hangPointMap = new List<string>();

        void Awake()
        {
            this.gameObject.AddComponent<ImmortalComponent>();
            layerSetting.Initialize();
        }
    }
}
