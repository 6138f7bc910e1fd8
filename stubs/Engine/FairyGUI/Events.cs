// Stands in for FairyGUI's events: EventListener, EventContext and the two callback kinds.
namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    /// <summary>
    /// Only sender and data exist here; FairyGUI's EventContext also has type, inputEvent,
    /// initiator and StopPropagation.
    /// </summary>
    public class EventContext
    {
        public object sender { get; internal set; }
        public object data;
    }

    /// <summary>As in FairyGUI, Add skips a callback already added, and Call runs the context callbacks
    /// before the plain ones.</summary>
    public class EventListener
    {
        readonly object _owner;
        EventCallback0 _callback0;
        EventCallback1 _callback1;

        internal EventListener(object owner) { _owner = owner; }

        public void Add(EventCallback0 callback)
        {
            _callback0 -= callback;
            _callback0 += callback;
        }

        public void Add(EventCallback1 callback)
        {
            _callback1 -= callback;
            _callback1 += callback;
        }

        public void Remove(EventCallback0 callback) => _callback0 -= callback;
        public void Remove(EventCallback1 callback) => _callback1 -= callback;

        public void Set(EventCallback0 callback)
        {
            Clear();
            Add(callback);
        }

        public void Set(EventCallback1 callback)
        {
            Clear();
            Add(callback);
        }

        internal void Clear()
        {
            _callback0 = null;
            _callback1 = null;
        }

        public void Call() => Call(null);

        /// <summary>
        /// FairyGUI's Call returns a bool; this stub returns nothing.
        /// </summary>
        public void Call(object data)
        {
            EventCallback1 cb1 = _callback1;
            EventCallback0 cb0 = _callback0;
            cb1?.Invoke(new EventContext { sender = _owner, data = data });
            cb0?.Invoke();
        }
    }
}
