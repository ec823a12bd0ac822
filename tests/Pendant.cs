// Test helpers: start the view as the host does (stubs/Host/Program.cs), reach its private
// members, and pump the window's messages while the view's background work runs.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;
using PendantStubs;
using View = TpsViewTorvavelInterface.TpsViewTorvavelInterface;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TpsViewTorvavelInterface.Tests
{
    public class Pendant : IDisposable
    {
        public readonly Form Window = new Form();
        public readonly View View;

        /// <summary>Restarts the controller stand-in on an empty folder with configFile (null: the
        /// default one), drops the view's local copies in /Temp, and starts the view as the host
        /// does.</summary>
        public Pendant(string configFile = null, bool isVirtual = false)
        {
            Directory.CreateDirectory("/Temp");
            foreach (string f in Directory.GetFiles("/Temp", "*.xml")) File.Delete(f);
            GTPUMessageBox.Open.Clear();
            string controllerDir = Path.Combine(Path.GetTempPath(), "ControllerStandIn-tests");
            if (Directory.Exists(controllerDir)) Directory.Delete(controllerDir, true);
            Environment.SetEnvironmentVariable("CONTROLLER_DIR", controllerDir);
            ControllerStandIn.Restart(configFile);
            if (isVirtual) ControllerStandIn.SetVirtual(true);

            View = new View();
            Window.ClientSize = new Size(640, 390);
            Window.Controls.Add(View);
            Window.Show();
            ((ITpsViewSetup)View).Install(null, null);
            ((ITpsViewActivation)View).Activate();
            Window.Text = View.Text;
            Application.DoEvents();
        }

        public void Dispose()
        {
            ((ITpsViewActivation)View).Deactivate();
            ((ITpsViewSetup)View).Uninstall();
            Window.Close();
            Window.Dispose();
            Application.DoEvents();
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(o, args);
        }

        /// <summary>Calls a click handler of o as the button or menu item would.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, o, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>Pumps messages until done() holds; false after the timeout.</summary>
        public static bool Until(Func<bool> done, int timeoutMs = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>The text of the last message box shown, or null.</summary>
        public static string Message
        {
            get { return GTPUMessageBox.LastShown == null ? null : GTPUMessageBox.LastShown.Message; }
        }
    }
}
