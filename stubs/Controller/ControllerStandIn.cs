// Test knobs of the robot controller stand-in (the program never calls them).
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;

namespace PendantStubs
{
    public static class ControllerStandIn
    {
        /// <summary>Sets RAPID's execution status; a change raises Rapid.ExecutionStatusChanged on the calling thread.</summary>
        public static void SetExecutionStatus(ExecutionStatus status) { ControllerState.Current.Rapid.SetStatus(status); }

        /// <summary>Denies (true) or allows (false) every grant.</summary>
        public static void DenyGrants(bool deny) { ControllerState.Current.DenyGrants = deny; }

        /// <summary>Makes the controller virtual (true) or real (false).</summary>
        public static void SetVirtual(bool isVirtual) { ControllerState.Current.IsVirtual = isVirtual; }

        /// <summary>Drops the shared controller: the next new Controller() reloads the settings and the configuration
        /// (CONTROLLER_CONFIG or the default), with fresh signals and power sources.</summary>
        public static void Restart() { ControllerState.Drop(null); }

        /// <summary>As Restart(), with this configuration file instead, until the next Restart.</summary>
        public static void Restart(string configFile) { ControllerState.Drop(configFile); }
    }
}
