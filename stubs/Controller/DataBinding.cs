// Stand-in for the pendant's signal data binding: a binding source whose items read and write named I/O signals.
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;

namespace ABB.Robotics.DataBinding
{
    /// <summary>A BindingSource whose list, from EndInit on, is its Signals.</summary>
    public class SignalBindingSource : BindingSource
    {
        private readonly BindingList<SignalObject> _signals = new BindingList<SignalObject>();

        public SignalBindingSource()
        {
            // A signal's change reaches the bound controls also where bindings skip item changes (Mono).
            _signals.ListChanged += delegate (object sender, ListChangedEventArgs e)
            {
                if (e.ListChangedType == ListChangedType.ItemChanged && DataSource == _signals) ResetBindings(false);
            };
        }

        public BindingList<SignalObject> Signals { get { return _signals; } }

        public void BeginInit() { }

        public void EndInit() { DataSource = _signals; }
    }

    /// <summary>The named signal's value (0/1 for a digital signal); raises PropertyChanged("Value") when the signal changes,
    /// on the thread that set Name when that thread has a synchronization context (the UI thread).</summary>
    public class SignalObject : INotifyPropertyChanged
    {
        private string _name;
        private Signal _signal;
        private SynchronizationContext _context;
        private int _threadId;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_signal != null) _signal.Dispose();
                _name = value;
                _context = SynchronizationContext.Current;
                _threadId = Thread.CurrentThread.ManagedThreadId;
                _signal = new Controller().IOSystem.GetSignal(value);
                if (_signal != null) _signal.Changed += Signal_Changed;
                Notify("Name");
                Notify("Value");
            }
        }

        public int Value
        {
            get { return _signal == null ? 0 : (int)_signal.Value; }
            set { if (_signal != null) _signal.Value = value; }
        }

        private void Signal_Changed(object sender, SignalChangedEventArgs e)
        {
            if (_context != null && Thread.CurrentThread.ManagedThreadId != _threadId)
                _context.Post(delegate { Notify("Value"); }, null);
            else
                Notify("Value");
        }

        private void Notify(string property)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(property));
        }
    }
}
