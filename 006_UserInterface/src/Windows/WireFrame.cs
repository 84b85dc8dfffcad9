/*
 * Draws only its own camera in wireframe by setting GL.wireframe before that camera renders and
 * clearing it afterwards.
 */
using UnityEngine;


using CoreSystem;

using GameData;
using GameObj;
using GameCommon;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/WireFrame")]
    public class WireFrame : MonoBehaviour
    {
        void OnPreRender()
        {
            GL.wireframe = true;
        }

        void OnPostRender()
        {
            GL.wireframe = false;
        }
    }
}
