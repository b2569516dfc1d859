// Stand-in for Unity's UnityEngine.Events: UnityEvent with runtime listeners, and UnityAction.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            // Only runtime listeners exist here; Unity's Invoke also calls persistent ones.
            foreach (var call in listeners.ToArray()) call();
        }
    }
}
