// Stand-in for the robot controller's RAPID domain: execution status and the tasks of SYS/CAB_TASKS.
using System;
using ABB.Robotics.Controllers.ConfigurationDomain;

namespace ABB.Robotics.Controllers.RapidDomain
{
    /// <summary>
    /// Holds the execution status and looks up tasks: GetTask matches names from SYS/CAB_TASKS
    /// ignoring case, and SetStatus changes the status under a lock, then raises
    /// ExecutionStatusChanged outside it only when the value differs.
    /// </summary>
    public enum ExecutionStatus
    {
        Running,
        Stopped,
        Unknown
    }

    public class ExecutionStatusChangedEventArgs : EventArgs
    {
        internal ExecutionStatusChangedEventArgs(ExecutionStatus newStatus) { NewStatus = newStatus; }
        public ExecutionStatus NewStatus { get; private set; }
    }

    public delegate void ExecutionStatusChangedEventHandler(object sender, ExecutionStatusChangedEventArgs e);

    public class Task
    {
        internal Task(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Rapid
    {
        private readonly ConfigurationDatabase _config;
        private readonly object _gate = new object();
        private ExecutionStatus _status;

        internal Rapid(ConfigurationDatabase config, ExecutionStatus status)
        {
            _config = config;
            _status = status;
        }

        public ExecutionStatus ExecutionStatus { get { lock (_gate) return _status; } }

        public event ExecutionStatusChangedEventHandler ExecutionStatusChanged;

        /// <summary>The task of that name in SYS/CAB_TASKS, null when there is none.</summary>
        public Task GetTask(string name)
        {
            foreach (string task in _config.InstanceNames("SYS/CAB_TASKS"))
                if (task.Equals(name, StringComparison.OrdinalIgnoreCase)) return new Task(task);
            return null;
        }

        /// <summary>Test knob (through PendantStubs.ControllerStandIn): raises ExecutionStatusChanged on this thread when the status changes.</summary>
        internal void SetStatus(ExecutionStatus status)
        {
            lock (_gate)
            {
                if (_status == status) return;
                _status = status;
            }
            ExecutionStatusChangedEventHandler handler = ExecutionStatusChanged;
            if (handler != null) handler(this, new ExecutionStatusChangedEventArgs(status));
        }
    }
}
