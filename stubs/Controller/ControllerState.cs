// Stand-in for the robot controller's running state: settings, configuration, I/O, RAPID, folders and the attached power sources.
using System;
using System.IO;
using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Controllers
{
    /// <summary>
    /// The one controller of the process, created on first use from the settings (environment variables):
    ///   CONTROLLER_DIR          the controller's folder (default: ControllerStandIn in the system temp folder)
    ///   CONTROLLER_VIRTUAL=1    a virtual controller (default: real)
    ///   CONTROLLER_RAPID=running RAPID running at start (default: stopped)
    ///   CONTROLLER_DENY_GRANTS=1 every grant denied (default: none denied)
    ///   CONTROLLER_CONFIG       the configuration file (default: controller.cfg next to the stand-in assembly)
    /// </summary>
    internal sealed class ControllerState
    {
        private static readonly object Gate = new object();
        private static ControllerState _current;
        private static string _configOverride;

        internal readonly ConfigurationDatabase Configuration;
        internal readonly IOSystem IOSystem;
        internal readonly Rapid Rapid;
        internal readonly FileSystem FileSystem;
        internal readonly AuthorizationSystem AuthorizationSystem;
        internal volatile bool IsVirtual;
        internal volatile bool DenyGrants;
        private System.Threading.Timer _knobs;

        internal static ControllerState Current
        {
            get
            {
                lock (Gate)
                {
                    if (_current == null)
                    {
                        _current = new ControllerState(_configOverride ?? Setting("CONTROLLER_CONFIG") ?? DefaultConfigFile());
                        try { _current.AttachPowerSources(); }
                        catch { _current = null; throw; }
                    }
                    return _current;
                }
            }
        }

        /// <summary>Drops the shared state; the next use creates it anew from the settings and the given (or configured) file.</summary>
        internal static void Drop(string configFile)
        {
            lock (Gate)
            {
                _configOverride = configFile;
                if (_current != null) _current._knobs.Dispose();
                _current = null;
            }
        }

        private ControllerState(string configFile)
        {
            if (!File.Exists(configFile))
                throw new FileNotFoundException("Controller stand-in: no configuration file " + configFile, configFile);
            Configuration = ConfigurationDatabase.Load(configFile);
            IOSystem = new IOSystem(Configuration);
            Rapid = new Rapid(Configuration, "running".Equals(Setting("CONTROLLER_RAPID"), StringComparison.OrdinalIgnoreCase)
                ? ExecutionStatus.Running : ExecutionStatus.Stopped);
            IsVirtual = IsOn(Setting("CONTROLLER_VIRTUAL"));
            DenyGrants = IsOn(Setting("CONTROLLER_DENY_GRANTS"));
            AuthorizationSystem = new AuthorizationSystem(this);

            string root = Path.GetFullPath(Setting("CONTROLLER_DIR") ?? Path.Combine(Path.GetTempPath(), "ControllerStandIn"));
            FileSystem = new FileSystem(root);
            foreach (string name in new[] { "TEMP", "HOME", "INTERNAL", "RELEASE" })
                Directory.CreateDirectory(FileSystem.GetEnvironmentVariableValue(name));

            // Knobs for a person trying the host, read every half second and then removed: the file
            // RAPID in the controller's folder holds "running" or "stopped" (RAPID's execution
            // status), the file SIGNALS lines NAME=VALUE (signal values, inputs too).
            _knobs = new System.Threading.Timer(delegate
            {
                string status = TakeKnob(Path.Combine(root, "RAPID"));
                if (status != null)
                    Rapid.SetStatus("running".Equals(status.Trim(), StringComparison.OrdinalIgnoreCase) ? ExecutionStatus.Running : ExecutionStatus.Stopped);
                string signals = TakeKnob(Path.Combine(root, "SIGNALS"));
                if (signals != null)
                    foreach (string line in signals.Split('\n'))
                    {
                        string[] pair = line.Split('=');
                        Signal signal = pair.Length == 2 ? IOSystem.GetSignal(pair[0].Trim()) : null;
                        float value;
                        if (signal != null && float.TryParse(pair[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                            signal.Value = value;
                    }
            }, null, 500, 500);

            // As an install would: the view's data, shipped beside it, goes to INTERNAL/Torvavel_EIP.
            string installed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Torvavel_EIP");
            if (Directory.Exists(installed))
                CopyFolder(installed, Path.Combine(FileSystem.GetEnvironmentVariableValue("INTERNAL"), "Torvavel_EIP"));
        }

        /// <summary>A power-source stand-in for every EIO/ETHERNETIP_DEVICE whose VendorId is "90".</summary>
        private void AttachPowerSources()
        {
            foreach (string unit in Configuration.InstanceNames("EIO/ETHERNETIP_DEVICE"))
                if (Configuration.Read("EIO", "ETHERNETIP_DEVICE", unit, "VendorId") == "90")
                    PendantStubs.PowerSource.Attach(new Controller(this), unit);
        }

        private static string TakeKnob(string file)
        {
            try
            {
                if (!File.Exists(file)) return null;
                string text = File.ReadAllText(file);
                File.Delete(file);
                return text;
            }
            catch (IOException) { return null; }
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(from))
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        private static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static bool IsOn(string value)
        {
            return value == "1" || "true".Equals(value, StringComparison.OrdinalIgnoreCase) || "yes".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        // Next to the stand-in assembly (its original place, also when a test runner shadow-copies it), else the application folder.
        private static string DefaultConfigFile()
        {
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ControllerState).Assembly.CodeBase).LocalPath), "controller.cfg");
            return File.Exists(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "controller.cfg");
        }
    }
}
