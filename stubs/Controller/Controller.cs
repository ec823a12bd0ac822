// Stand-in for the robot controller: every Controller in a process is a handle on one shared controller state.
using System;
using System.IO;
using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Controllers
{
    public enum Grant
    {
        BackupController,
        WriteIO,
        WriteConfiguration
    }

    public class Controller : IDisposable
    {
        private readonly ControllerState _state;

        public Controller() : this(ControllerState.Current) { }

        internal Controller(ControllerState state) { _state = state; }

        public bool IsVirtual { get { return _state.IsVirtual; } }
        public FileSystem FileSystem { get { return _state.FileSystem; } }
        public Rapid Rapid { get { return _state.Rapid; } }
        public IOSystem IOSystem { get { return _state.IOSystem; } }
        public ConfigurationDatabase Configuration { get { return _state.Configuration; } }
        public AuthorizationSystem AuthorizationSystem { get { return _state.AuthorizationSystem; } }

        /// <summary>Leaves the shared controller state as it is.</summary>
        public void Dispose() { }
    }

    /// <summary>
    /// CheckDemandGrant ignores which grant is asked, unlike the PC SDK, which checks the logged-on
    /// user's grants for that one.
    /// </summary>
    public class AuthorizationSystem
    {
        private readonly ControllerState _state;
        internal AuthorizationSystem(ControllerState state) { _state = state; }

        /// <summary>True unless the stand-in's setting denies grants.</summary>
        public bool CheckDemandGrant(Grant grant) { return !_state.DenyGrants; }
    }

    public class FileSystem
    {
        private readonly string _root;
        internal FileSystem(string root) { _root = root; }

        /// <summary>TEMP, HOME, INTERNAL and RELEASE: absolute paths of folders in the controller's folder; null for other names.</summary>
        public string GetEnvironmentVariableValue(string name)
        {
            switch ((name ?? "").ToUpperInvariant())
            {
                case "TEMP":
                case "HOME":
                case "INTERNAL":
                case "RELEASE":
                    return Path.Combine(_root, name.ToUpperInvariant());
                default:
                    return null;
            }
        }

        public void GetFile(string controllerPath, string localPath) { Copy(controllerPath, localPath); }

        public void PutFile(string localPath, string controllerPath) { Copy(localPath, controllerPath); }

        private static void Copy(string source, string destination)
        {
            if (!File.Exists(source)) throw new FileNotFoundException("No file " + source, source);
            string folder = Path.GetDirectoryName(Path.GetFullPath(destination));
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.Copy(source, destination, true);
        }
    }
}
