// Stand-in for the teach pendant: it does the pendant's part and nothing more. It creates the
// view, calls Install and Activate, shows it in a 640x390 pendant window, and calls Deactivate
// and Uninstall when the window closes.
using System;
using System.Drawing;
using System.Windows.Forms;
using ABB.Robotics.Tps.Taf;

static class Program
{
    [STAThread]
    static void Main()
    {
        // The view's local temp folder on a real controller, hard-coded in CommonData.
        System.IO.Directory.CreateDirectory("/Temp");

        TpsViewTorvavelInterface.TpsViewTorvavelInterface view = new TpsViewTorvavelInterface.TpsViewTorvavelInterface();
        Form window = new Form();
        window.ClientSize = new Size(640, 390);
        window.FormBorderStyle = FormBorderStyle.FixedSingle;
        window.Controls.Add(view);

        ((ITpsViewSetup)view).Install(null, null);
        ((ITpsViewActivation)view).Activate();
        window.Text = view.Text;
        window.FormClosed += delegate
        {
            ((ITpsViewActivation)view).Deactivate();
            ((ITpsViewSetup)view).Uninstall();
        };
        Application.Run(window);
    }
}
