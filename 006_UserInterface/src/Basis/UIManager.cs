/*
 * Declares a callback that receives a window together with an untyped data object, and an
 * interface for wait and message-box behaviours. Every method except DoStop takes a retry handler
 * and an OK handler, and DoWaitCustom also takes threshold and timeout values.
 */
using System;
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using Random = UnityEngine.Random;
using UserInterface.Common;

namespace UserInterface.Basis
{
    public delegate void WindowAsynHandler(UIWindow win, object data);

    public interface UIWaittingBase
    {
        void DoMsgBox(string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler);
        void DoWaitCustom(float threshold, float timeout, string message, string error, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler);

        void DoWaitDeault(DefaultHandler retryHandler, DefaultHandler okHandler);
        void DoWaitLoading(DefaultHandler retryHandler, DefaultHandler okHandler);

        void DoWaitConnecting( DefaultHandler retryHandler, DefaultHandler okHandler);

        void DoStop();
    }
}
