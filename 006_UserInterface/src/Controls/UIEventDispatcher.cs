using System.Reflection;
using UnityEngine;

namespace UserInterface.Controls
{
    /// <summary>
    /// Sends a widget's click or press to a handler method of the window or template above it,
    /// named in the prefab: void Handler(UIEventDispatcher sender) or
    /// void Handler(UIEventDispatcher sender, GameObject go), where go is paramGo, or this object
    /// when paramGo is empty.
    /// </summary>
    [AddComponentMenu("SylaNo/UIControls/UIEventDispatcher")]
    public class UIEventDispatcher : MonoBehaviour
    {
        public enum Trigger
        {
            OnClick,
            OnPress,
            OnRelease,
        }

        /// <summary>
        /// Asked before each dispatch; returning false drops the event.
        /// </summary>
        public delegate bool EventGuardHandler(UIEventDispatcher sender, Trigger trigger);

        public Trigger trigger = Trigger.OnClick;
        /// <summary>
        /// The component that holds the handler; when empty, the nearest component above that has
        /// a method named functionName.
        /// </summary>
        public MonoBehaviour eventReceiver = null;
        public string functionName = string.Empty;
        public string paramStr = string.Empty;
        public GameObject paramGo = null;

        public event EventGuardHandler eventGuard;

        void OnClick()
        {
            Dispatch(Trigger.OnClick);
        }

        void OnPress(bool isPressed)
        {
            Dispatch(isPressed ? Trigger.OnPress : Trigger.OnRelease);
        }

        private void Dispatch(Trigger current)
        {
            if (!enabled || current != trigger || string.IsNullOrEmpty(functionName))
            {
                return;
            }

            if (eventGuard != null)
            {
                foreach (EventGuardHandler guard in eventGuard.GetInvocationList())
                {
                    if (!guard(this, current))
                    {
                        return;
                    }
                }
            }

            MonoBehaviour receiver = eventReceiver;
            MethodInfo method = receiver == null ? null : FindHandler(receiver);
            for (Transform t = transform; method == null && t != null; t = t.parent)
            {
                MonoBehaviour[] behaviours = t.GetComponents<MonoBehaviour>();
                for (int i = 0; i < behaviours.Length && method == null; ++i)
                {
                    receiver = behaviours[i];
                    method = FindHandler(receiver);
                }
            }

            if (method == null)
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("UIEventDispatcher on " + name + " finds no handler " + functionName);
                return;
            }

            if (method.GetParameters().Length == 2)
            {
                method.Invoke(receiver, new object[] { this, paramGo != null ? paramGo : gameObject });
            }
            else
            {
                method.Invoke(receiver, new object[] { this });
            }
        }

        private MethodInfo FindHandler(MonoBehaviour receiver)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type type = receiver.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(flags))
                {
                    if (method.Name != functionName)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length >= 1 && parameters.Length <= 2 && parameters[0].ParameterType == typeof(UIEventDispatcher))
                    {
                        return method;
                    }
                }
            }
            return null;
        }
    }
}
