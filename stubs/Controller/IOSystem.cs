// Stand-in for the robot controller's I/O system: signals from the configuration's EIO_SIGNAL instances.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ABB.Robotics.Controllers.ConfigurationDomain;

namespace ABB.Robotics.Controllers.IOSystemDomain
{
    [Flags]
    public enum IOFilterTypes
    {
        Digital = 1,
        Analog = 2,
        Group = 4,
        Input = 8,
        Output = 16
    }

    public class SignalState
    {
        internal SignalState(float value) { Value = value; }
        public float Value { get; private set; }
    }

    public class SignalChangedEventArgs : EventArgs
    {
        internal SignalChangedEventArgs(SignalState state) { NewSignalState = state; }
        public SignalState NewSignalState { get; private set; }
    }

    public delegate void SignalChangedEventHandler(object sender, SignalChangedEventArgs e);

    /// <summary>One configured signal: its value, shared by all handles, and the handles that have subscribers.</summary>
    internal class SignalPoint
    {
        internal readonly string Name;
        internal readonly IOFilterTypes Kind;      // Digital, Analog or Group
        internal readonly IOFilterTypes Direction; // Input or Output
        internal readonly uint MaxValue;           // groups: 2^bits - 1
        internal readonly object Gate = new object();
        private readonly List<Signal> _listeners = new List<Signal>();
        private float _value;

        internal SignalPoint(string name, IOFilterTypes kind, IOFilterTypes direction, uint maxValue)
        {
            Name = name; Kind = kind; Direction = direction; MaxValue = maxValue;
        }

        internal float Get() { lock (Gate) return _value; }

        /// <summary>Stores the value; when it changed, raises Changed on every subscribed handle, on this thread, outside the lock.</summary>
        internal void Set(float value)
        {
            if (Kind == IOFilterTypes.Digital) value = value != 0 ? 1 : 0;
            Signal[] targets;
            lock (Gate)
            {
                if (_value == value) return;
                _value = value;
                targets = _listeners.ToArray();
            }
            foreach (Signal s in targets) s.Raise(value);
        }

        internal void Listen(Signal s) { if (!_listeners.Contains(s)) _listeners.Add(s); }
        internal void Unlisten(Signal s) { _listeners.Remove(s); }

        internal Signal NewHandle()
        {
            if (Kind == IOFilterTypes.Digital) return new DigitalSignal(this);
            if (Kind == IOFilterTypes.Group) return new GroupSignal(this);
            return new Signal(this);
        }

        /// <summary>Bits of a DeviceMap such as "176-191" (16) or "2-4,6-7" (5).</summary>
        internal static int BitCount(string deviceMap)
        {
            int bits = 0;
            foreach (string part in (deviceMap ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = part.Split('-');
                int from = int.Parse(ends[0].Trim());
                int to = ends.Length > 1 ? int.Parse(ends[1].Trim()) : from;
                bits += Math.Abs(to - from) + 1;
            }
            return bits;
        }
    }

    /// <summary>A handle on a signal. Handles of one signal share its value; Dispose detaches only this handle's subscribers.</summary>
    public class Signal : IDisposable
    {
        internal readonly SignalPoint Point;
        private SignalChangedEventHandler _changed;

        internal Signal(SignalPoint point) { Point = point; }

        public string Name { get { return Point.Name; } }

        /// <summary>Works for inputs too: it is how the stand-in's devices and the tests drive them.</summary>
        public float Value
        {
            get { return Point.Get(); }
            set { Point.Set(value); }
        }

        public event SignalChangedEventHandler Changed
        {
            add { lock (Point.Gate) { _changed += value; Point.Listen(this); } }
            remove { lock (Point.Gate) { _changed -= value; if (_changed == null) Point.Unlisten(this); } }
        }

        internal void Raise(float value)
        {
            SignalChangedEventHandler handler = _changed;
            if (handler == null) return;
            SignalChangedEventArgs args = new SignalChangedEventArgs(new SignalState(value));
            foreach (SignalChangedEventHandler h in handler.GetInvocationList())
            {
                // As on a controller, whose events come from its own thread, a failing subscriber
                // does not reach the writer of the value nor the other subscribers.
                try { h(this, args); }
                catch (Exception ex) { Console.Error.WriteLine("Signal " + Name + ": Changed handler failed: " + ex.Message); }
            }
        }

        public void Dispose()
        {
            lock (Point.Gate) { _changed = null; Point.Unlisten(this); }
        }
    }

    public class DigitalSignal : Signal
    {
        internal DigitalSignal(SignalPoint point) : base(point) { }
        public void Set() { Value = 1; }
        public void Reset() { Value = 0; }
    }

    public class GroupSignal : Signal
    {
        internal GroupSignal(SignalPoint point) : base(point) { }
        public uint GroupValue
        {
            get { return (uint)Value; }
            set { Value = value; }
        }
        public uint GroupMaxValue { get { return Point.MaxValue; } }
    }

    public class SignalCollection : ReadOnlyCollection<Signal>
    {
        internal SignalCollection(IList<Signal> signals) : base(signals) { }
    }

    public class IOSystem
    {
        private readonly List<SignalPoint> _points = new List<SignalPoint>();
        private readonly Dictionary<string, SignalPoint> _byName = new Dictionary<string, SignalPoint>(StringComparer.OrdinalIgnoreCase);

        /// <summary>One signal per EIO/EIO_SIGNAL instance with a SignalType of DI, DO, GI, GO, AI or AO.</summary>
        internal IOSystem(ConfigurationDatabase config)
        {
            foreach (string name in config.InstanceNames("EIO/EIO_SIGNAL"))
            {
                string type = config.Read("EIO", "EIO_SIGNAL", name, "SignalType").ToUpperInvariant();
                if (type.Length != 2 || "DGA".IndexOf(type[0]) < 0 || "IO".IndexOf(type[1]) < 0) continue;
                IOFilterTypes kind = type[0] == 'D' ? IOFilterTypes.Digital : type[0] == 'G' ? IOFilterTypes.Group : IOFilterTypes.Analog;
                IOFilterTypes direction = type[1] == 'I' ? IOFilterTypes.Input : IOFilterTypes.Output;
                uint max = 0;
                if (kind == IOFilterTypes.Group)
                {
                    int bits = SignalPoint.BitCount(config.Read("EIO", "EIO_SIGNAL", name, "DeviceMap"));
                    max = bits >= 32 ? uint.MaxValue : (1u << bits) - 1;
                }
                SignalPoint point = new SignalPoint(name, kind, direction, max);
                _points.Add(point);
                _byName[name] = point;
            }
        }

        /// <summary>A new handle (DigitalSignal, GroupSignal or analog Signal), null for an unknown name.</summary>
        public Signal GetSignal(string name)
        {
            SignalPoint point;
            if (string.IsNullOrEmpty(name) || !_byName.TryGetValue(name, out point)) return null;
            return point.NewHandle();
        }

        /// <summary>New handles of the signals of the filter's kinds and directions (a part left out of the filter means any).</summary>
        public SignalCollection GetSignals(IOFilterTypes filter)
        {
            IOFilterTypes kinds = filter & (IOFilterTypes.Digital | IOFilterTypes.Analog | IOFilterTypes.Group);
            IOFilterTypes directions = filter & (IOFilterTypes.Input | IOFilterTypes.Output);
            List<Signal> found = new List<Signal>();
            foreach (SignalPoint p in _points)
                if ((kinds == 0 || (kinds & p.Kind) != 0) && (directions == 0 || (directions & p.Direction) != 0))
                    found.Add(p.NewHandle());
            return new SignalCollection(found);
        }
    }
}
