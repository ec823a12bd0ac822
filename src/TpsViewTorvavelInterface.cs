using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;

using ABB.Robotics.Controllers;
using TpsViewTorvavelInterface.TorvavelHelpers;

using TpsViewTorvavelInterface.ControllerHelpers;
using System.Resources;

#pragma warning disable 1591

namespace TpsViewTorvavelInterface
{
  /// <summary>
  /// This class implements the TpsForm and all the methods responsibles to communicate with the Torvavel IO.
  /// </summary>
  public partial class TpsViewTorvavelInterface : TpsForm, ITpsViewSetup, ITpsViewActivation
  {

    #region Private Fields

    /// <summary>
    /// Created in Install and disposed in both Uninstall and Dispose; Dispose checks for null, so
    /// disposing after Uninstall does not dispose it twice.
    /// </summary>
    private FPHelpers.CommonData _CommonData;

    #endregion

    #region Constructors

    /// <summary> 
    /// The main entry point for the TPS Form
    /// </summary>
    public TpsViewTorvavelInterface()
    {
      // Leaves Backup and Job Manager disabled until an operational I/O unit is selected.
      InitializeComponent();
    }

    #endregion

  }
}
