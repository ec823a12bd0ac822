/*
 * Shows live arc-welding readings and welding I/O states for the weld system selected in
 * CommonData, on two tab pages. The constructor builds the controls, adds three analog meters and
 * a welding-simulation switch in code, binds that switch to a digital output, sets the meter
 * ranges and subscribes to the analog measurement signals. Changing tabs swaps subscriptions: the
 * Runtime Data page uses ConnectRapidData and DisconnectRapiddata, the I/O page ConnectSignals and
 * DisconnectSignals, with two flags recording which set is live. Every controller Changed event is
 * passed through Invoke to a matching _GUI method that updates a readout, meter or LED.
 */
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.DataBinding;
using ABB.Robotics.Processes.Arc;
using ABB.Robotics.Tps.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TpsViewTorvavelInterface.ControllerHelpers;
using TpsViewTorvavelInterface.FPHelpers;

namespace TpsViewTorvavelInterface
{
	/// <summary>
	/// Summary description for TorvavelMonitor.
	/// </summary>
	public partial class MonitorForm : TpsForm
	{
		#region Rapid Data
		/// <summary>
		/// Analog Signals
		/// </summary>
		Signal aiVoltageMeas;
		/// <summary>
		/// Together with aiVoltageMeas, filled by ConnectRapidData from the CurrentMeas and
		/// WireFeedMeas equipment entries, then unhooked, disposed and nulled by
		/// DisconnectRapiddata when the I/O page is chosen.
		/// </summary>
		Signal aiCurrentMeas;
		Signal aiWireSpeed;
		/// <summary>
		/// Analog Signals
		/// </summary>
		Signal aoTCPSpeed;


		/// <summary>
		/// Set only when ConnectRapidData gets through all its lookups without an exception;
		/// DisconnectRapiddata releases the analog inputs only while it is true.
		/// </summary>
		bool _RapidDataConnected;
		#endregion

		#region Signals
		/// <summary>
		/// 1. Digital Signals to/from equipement
		/// </summary>
		DigitalSignal _sig_RobotReady;
		/// <summary>
		/// Filled by ConnectSignals from the equipment entries RobotReady, WelderRdyDO, GasOn and
		/// TouchSenseDO, each with its own Changed handler.
		/// </summary>
		DigitalSignal _sig_GasTest;
		DigitalSignal _sig_WeldingStart;
		DigitalSignal _sig_TouchSensing;
		/// <summary>
		/// Looked up by ConnectSignals and disposed by DisconnectSignals, but no Changed handler is
		/// attached; the switch reaches this output through the binding source instead.
		/// </summary>
		DigitalSignal _sig_WeldingSimulation;
		/// <summary>
		/// 2. Digital signals from equipment
		/// </summary>
		DigitalSignal _sig_WireStickControl;
		/// <summary>
		/// Resolved by position from the names list in ConnectSignals, so their order must match
		/// the order of the names returned there.
		/// </summary>
		DigitalSignal _sig_MainCurrentSignal;
		DigitalSignal _sig_ProcessActive;
		DigitalSignal _sig_ArcStable;
		DigitalSignal _sig_PowerSourceReady;
		DigitalSignal _sig_RobotAccess;
		/// <summary>
		/// Group input signals
		/// </summary>
		GroupSignal _sig_JobMode;
		/// <summary>
		/// _sig_JobNo is set by ConnectRapidData and stays subscribed across tab changes;
		/// _sig_JobMode is set by ConnectSignals and released by DisconnectSignals.
		/// </summary>
		GroupSignal _sig_JobNo;

		/// <summary>
		/// Status if the signals connected to a controller is OK, otherwise it is disabled
		/// </summary>
		bool _SignalsConnected;
		#endregion

		//members
		ABB.Robotics.Controllers.Controller _Controller;
		/// <summary>
		/// Common Data storage class, where the interface have all common data
		/// </summary>
		CommonData _CommonData;

		/// <summary>
		/// Initializing the form
		/// </summary>
		public MonitorForm(CommonData _commonData)
		{
			// A null argument throws before any control or field is created.
			if (_commonData != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				//Common Data storage class, where the add-in have all common data
				_CommonData = _commonData;
				// Every signal lookup and configuration query in this form goes through this
				// controller from CommonData; the form makes none of its own.
				_Controller = _CommonData.ControllerData;

				// Has to run before the label writes below, because the control fields stay null
				// until it creates them.
				InitializeComponent();

				ControllerHelpers.WeldSystemDefinition wsd = _CommonData.SelectedWeldSystem;
				//Labels
				l_Task.Text = wsd.TaskName;
				l_ArcSystem.Text = wsd.SystemName;
				//Window Text
				Text = _CommonData.ApplicationName + " - Monitor";
				// Order matters: the switch and meters must exist before InitializeDataBinding
				// binds the switch and before UpdateAnalogMetersMinMax sets meter ranges.
				InitializeCustomComponent();
				InitializeDataBinding();

				tc_Monitor.SelectedIndex = 0;
				UpdateAnalogMetersMinMax();
				// The Runtime Data page is the first one shown, so its analog signals are
				// subscribed here rather than waiting for a tab change.
				ConnectRapidData();
				mb_MonitorClose.Click += new EventHandler(mb_MonitorClose_Click);
				Cursor.Current = Cursors.Default;
			}
			else
			{
				throw new Exception(string.Format("The argument _commonData == null"));
			}
		}
		/// <summary>
		/// mb_MonitorClose_Click the menu under Monitor
		/// </summary>
		void mb_MonitorClose_Click(object sender, EventArgs e)
		{
			CloseMe();
		}


		/// <summary>
		/// Dispose, Remove the link and handling to the controller
		/// </summary>
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Skips all cleanup when the form is already disposed, so a second Dispose call does
			// nothing.
			if (IsDisposed == false)
			{
				// The finally makes base.Dispose run even if releasing a meter or signal throws.
				try
				{
					if (disposing)
					{
						// The meters were added to the group boxes in code, so they are disposed
						// and their fields nulled here.
						if (_voltageAnalogMeter != null)
							_voltageAnalogMeter.Dispose();
						_voltageAnalogMeter = null;
						
						if (_currentAnalogMeter != null)
							_currentAnalogMeter.Dispose();
						_currentAnalogMeter = null;
						
						if (_wireSpeedAnalogMeter != null)
							_wireSpeedAnalogMeter.Dispose();
						_wireSpeedAnalogMeter = null;

						// The switch's binding source, with its signal, is made in code as well.
						if (db_sig_WeldingSimulation != null)
							db_sig_WeldingSimulation.Dispose();
						db_sig_WeldingSimulation = null;

						// Unhooking the signals here stops their Changed events from reaching a
						// form that is being torn down.
						DisconnectRapiddata();
						DisconnectSignals();
						if (components != null)
						{
							components.Dispose();
						}
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
		#region DisconnectRapiddata
		/// <summary>
		/// DisconnectRapiddata.
		/// </summary>
		void DisconnectRapiddata()
		{
			try
			{
				// Only the three analog inputs are released; they are dropped only when the flag
				// says a connect finished.
				if (_RapidDataConnected)
				{
					if (aiVoltageMeas != null)
					{
						// Removing with a new delegate works because delegates match by target and
						// method, not by instance.
						aiVoltageMeas.Changed -= new SignalChangedEventHandler(aiVoltageMeas_Changed);
						aiVoltageMeas.Dispose();
					}
					aiVoltageMeas = null;
					if (aiCurrentMeas != null)
					{
						aiCurrentMeas.Changed -= new SignalChangedEventHandler(aiCurrentMeas_Changed);
						aiCurrentMeas.Dispose();
					}
					aiCurrentMeas = null;

					if (aiWireSpeed != null)
					{
						aiWireSpeed.Changed -= new SignalChangedEventHandler(aiWireSpeed_Changed);
						aiWireSpeed.Dispose();
					}
					aiWireSpeed = null;
				}
			}
			catch
			{
			}
			// Cleared even when a release threw and the empty catch swallowed the exception, so
			// the next ConnectRapidData does not disconnect again.
			_RapidDataConnected = false;
		}
		#endregion
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Keeps only the shown page's signals subscribed: each branch drops the other page's
		/// subscriptions before connecting its own.
		/// </summary>
		void tc_Monitor_SelectedIndexChanged(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			SuspendLayout();
			switch (tc_Monitor.SelectedIndex)
			{
				// Index 0 is the Runtime Data page: the I/O LEDs stop updating, the meter ranges
				// are reloaded and the analog inputs are subscribed again.
				case 0: //Rapid Data
					DisconnectSignals();
					// The meters and the switch made by the constructor are kept: new ones would
					// lie over or under them, and only the first switch is bound to its output.
					UpdateAnalogMetersMinMax();
					ConnectRapidData();
					break;
				
				// Index 1 is the I/O status page: the analog inputs are dropped and the digital
				// and group signals are looked up afresh.
				case 1: // I/O
					DisconnectRapiddata();
					ConnectSignals();
					break;
			}
			// Passing false resumes layout without forcing an immediate layout pass.
			ResumeLayout(false);
			Cursor.Current = Cursors.Default;
		}

		#region CustomComponent
		/// <summary>
		/// Built in code as a MySwitch, so a user without the write-I/O grant cannot toggle it.
		/// </summary>
		MySwitch sw_WeldingSimulation;
		/// <summary>
		/// Created in InitializeDataBinding and disposed in Dispose; it carries the output signal
		/// the switch is bound to.
		/// </summary>
		ABB.Robotics.DataBinding.SignalBindingSource db_sig_WeldingSimulation;
		/// <summary>
		/// Custom Component, initilaize
		/// </summary>

		void InitializeCustomComponent()
		{
			// Welding Simulation
			sw_WeldingSimulation = new MySwitch();
			// Placed at y=191 so it fills the row between Gas test (y=149) and Touch sensing
			// (y=233); the LED rows are 42 px apart, 36 px high plus a 6 px gap.
			gb_RobotToPowerSource.Controls.Add(sw_WeldingSimulation);
			sw_WeldingSimulation.Font = TpsFont.Font12b;
			sw_WeldingSimulation.IndeterminateImage = null;
			sw_WeldingSimulation.Location = new System.Drawing.Point(3, 191);
			sw_WeldingSimulation.OffImage = null;
			sw_WeldingSimulation.OnImage = null;
			sw_WeldingSimulation.Size = new System.Drawing.Size(309, 36);
			sw_WeldingSimulation.TabIndex = 10;
			sw_WeldingSimulation.Text = "Welding Simulation";

			// Digital Meter, Background
			l_VoltageDigital.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Gives the three grey digital readouts a single-line border.
			l_CurrentDigital.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			l_WireSpeedDigital.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Get the Scale image from the Tps Resource
			ABB.Robotics.Tps.Resources.TpsResourceManager tpsResources = new ABB.Robotics.Tps.Resources.TpsResourceManager();
			// One scale image is shared by all three meters.
			System.Drawing.Image meterScale = tpsResources.GetImage("AnalogMeter200.jpg");
			#region AnalogMeter for Voltage
			_voltageAnalogMeter = new ArcCtrlAnalogMeter();
			gb_VoltageMeter.Controls.Add(_voltageAnalogMeter);
			_voltageAnalogMeter.Image = meterScale;
			// A 200×200 meter at (5,5) ends at y=205, which keeps it above the caption and readout
			// row at y=216 inside each 210×245 group box.
			_voltageAnalogMeter.Bounds = new System.Drawing.Rectangle(5, 5, 200, 200);
			_voltageAnalogMeter.Title = "V";
			_voltageAnalogMeter.TitleFont = TpsFont.Font12b;
			_voltageAnalogMeter.Name = "AnalogVoltage";
			_voltageAnalogMeter.Visible = true;
			#endregion
			#region AnalogMeter for Current
			_currentAnalogMeter = new ArcCtrlAnalogMeter();
			gb_CurrentMeter.Controls.Add(_currentAnalogMeter);
			_currentAnalogMeter.Bounds = new System.Drawing.Rectangle(5, 5, 200, 200);
			_currentAnalogMeter.Image = meterScale;
			_currentAnalogMeter.Title = "A";
			_currentAnalogMeter.TitleFont = TpsFont.Font12b;
			_currentAnalogMeter.Name = "AnalogCurrent";
			_currentAnalogMeter.Visible = true;
			#endregion
			#region AnalogMeter for WireSpeed
			_wireSpeedAnalogMeter = new ArcCtrlAnalogMeter();
			gb_WireSpeedMeter.Controls.Add(_wireSpeedAnalogMeter);
			_wireSpeedAnalogMeter.Image = meterScale;
			_wireSpeedAnalogMeter.Bounds = new System.Drawing.Rectangle(5, 5, 200, 200);
			_wireSpeedAnalogMeter.Title = "m/min";
			_wireSpeedAnalogMeter.TitleFont = TpsFont.Font12b;
			_wireSpeedAnalogMeter.Name = "AnalogWireSpeed";
			_wireSpeedAnalogMeter.Visible = true;
			#endregion
		}

		/// <summary>
		/// Binds the simulation switch to one digital output. It must run after
		/// InitializeCustomComponent, which creates the switch.
		/// </summary>
		void InitializeDataBinding()
		{
			SignalObject weldingSimulationSignal;
			weldingSimulationSignal = new SignalObject();

			db_sig_WeldingSimulation = new SignalBindingSource();
			db_sig_WeldingSimulation.BeginInit();
			((ISupportInitialize)db_sig_WeldingSimulation).BeginInit();

			// The switch's Value is tied two ways to the source's Value; OnPropertyChanged pushes
			// each toggle to the source at once instead of waiting for validation.
			sw_WeldingSimulation.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.db_sig_WeldingSimulation, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			db_sig_WeldingSimulation.DataSource = typeof(ABB.Robotics.DataBinding.SignalObject);
			using (ConfigurationDatabaseHelper cfdb = new ConfigurationDatabaseHelper(_Controller))
			{
				// Uses the same filter as ConnectSignals uses for _sig_WeldingSimulation. If no
				// name comes back, indexing element 0 throws, and with no catch here the
				// constructor fails.
				List<string> signalNames = cfdb.GetSignalNames(IOFilterTypes.Digital | IOFilterTypes.Output, _CommonData.SelectedWeldSystem.IoUnitName, new string[] { "31" });
				weldingSimulationSignal.Name = signalNames[0];
			}

			// The name is set before the signal is added, so the source knows which output it
			// refers to when initialization ends.
			db_sig_WeldingSimulation.Signals.Add(weldingSimulationSignal);

			db_sig_WeldingSimulation.EndInit();
			((ISupportInitialize)db_sig_WeldingSimulation).EndInit();
		}
		#endregion

		#endregion

		#region Signal/Event Handling
		/// <summary>
		/// Handling all the events from controller
		/// </summary>
		#region aiVoltageMeas_Changed
		private void aiVoltageMeas_Changed(object sender, SignalChangedEventArgs e)
		{
			// Invoke runs the _GUI method on the form's UI thread and blocks the raising thread
			// until it returns.
			Invoke(new EventHandler(aiVoltageMeas_Changed_GUI), new Object[] { sender, e });
		}

		private void aiVoltageMeas_Changed_GUI(object sender, EventArgs e)
		{
			try
			{
				// Reads the field's current value rather than the event arguments, and parses its
				// string form into a double.
				double meas = Convert.ToDouble(aiVoltageMeas.Value.ToString());

				l_VoltageDigital.Text = meas.ToString("#0.0");

				// Clamps the needle to the meter range set in UpdateAnalogMetersMinMax: with 15–35
				// V, a reading of 40 puts the needle at 35 while the readout still shows "40.0".
				if (meas < _voltageAnalogMeter.MinLevel)
				{
					_voltageAnalogMeter.Value = _voltageAnalogMeter.MinLevel;
				}
				else if (meas > _voltageAnalogMeter.MaxLevel)
				{
					_voltageAnalogMeter.Value = _voltageAnalogMeter.MaxLevel;
				}
				else
				{
					_voltageAnalogMeter.Value = meas;
				}
			}
			catch (Exception ex)
			{
				GTPUMessageBox.Show(this, null, "aiVoltageMeas_Changed_GUI error" + ex.Message);
			}
		}
		#endregion
		#region aiCurrentMeas_Changed
		void aiCurrentMeas_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(aiCurrentMeas_Changed_GUI), new Object[] { sender, e });
		}

		private void aiCurrentMeas_Changed_GUI(object sender, EventArgs e)
		{
			try
			{
				double meas = Convert.ToDouble(aiCurrentMeas.Value.ToString());
				// The "#0" format rounds to whole amperes, so 187.6 is shown as "188"; the needle
				// is clamped to 100–500.
				l_CurrentDigital.Text = meas.ToString("#0");

				if (meas < _currentAnalogMeter.MinLevel)
				{
					_currentAnalogMeter.Value = _currentAnalogMeter.MinLevel;
				}
				else if (meas > _currentAnalogMeter.MaxLevel)
				{
					_currentAnalogMeter.Value = _currentAnalogMeter.MaxLevel;
				}
				else
				{
					_currentAnalogMeter.Value = meas;
				}
			}
			catch (Exception ex)
			{
				GTPUMessageBox.Show(this, null, "aiCurrentMeas_Changed_GUI error" + ex.Message);
			}
		}
		#endregion
		#region aiWireSpeed_Changed
		void aiWireSpeed_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(aiWireSpeed_Changed_GUI), new Object[] { sender, e });
		}
		private void aiWireSpeed_Changed_GUI(object sender, EventArgs e)
		{
			try
			{
				// Same clamping as voltage, against the feeder range taken from
				// TorvavelManagerData.
				double meas = Convert.ToDouble(aiWireSpeed.Value.ToString());
				l_WireSpeedDigital.Text = meas.ToString("#0.0");

				if (meas < _wireSpeedAnalogMeter.MinLevel)
				{
					_wireSpeedAnalogMeter.Value = _wireSpeedAnalogMeter.MinLevel;
				}
				else if (meas > _wireSpeedAnalogMeter.MaxLevel)
				{
					_wireSpeedAnalogMeter.Value = _wireSpeedAnalogMeter.MaxLevel;
				}
				else
				{
					_wireSpeedAnalogMeter.Value = meas;
				}
			}
			catch (Exception ex)
			{
				GTPUMessageBox.Show(this, null, "aiWireSpeed_Changed_GUI error" + ex.Message);
			}
		}
		#endregion

		#region aoTCPSpeed_Changed
		void aoTCPSpeed_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(aoTCPSpeed_Changed_GUI), new Object[] { sender, e });
		}

		private void aoTCPSpeed_Changed_GUI(object sender, EventArgs e)
		{
			// Shown as the signal's raw value text, with no formatting or clamping.
			l_WeldSpeed.Text = aoTCPSpeed.Value.ToString();
		}
		#endregion

		#region _sig_JobNo_Changed
		void _sig_JobNo_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_JobNo_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_JobNo_Changed_GUI(object sender, EventArgs e)
		{
			// After showing the new job number, the meter ranges are reloaded and every needle
			// goes back to its minimum until the next reading arrives.
			l_JobNo.Text = _sig_JobNo.GroupValue.ToString();
			UpdateAnalogMetersMinMax();
		}
		#endregion

		#region UpdateAnalogMetersMinMax
		/// <summary>
		/// Fixes voltage at 15–35 and current at 100–500, takes the wire-feed range from
		/// TorvavelManagerData, and parks each needle at its minimum. It is called from the
		/// constructor, on each return to page 0 and on every job-number change.
		/// </summary>
		void UpdateAnalogMetersMinMax()
		{
			_voltageAnalogMeter.MaxLevel = 35;
			_voltageAnalogMeter.MinLevel = 15;
			_voltageAnalogMeter.Enabled = true;
			_voltageAnalogMeter.Value = _voltageAnalogMeter.MinLevel;

			_currentAnalogMeter.MaxLevel = 500;
			_currentAnalogMeter.MinLevel = 100;
			_currentAnalogMeter.Enabled = true;
			_currentAnalogMeter.Value = _currentAnalogMeter.MinLevel;

			double min = 0.0;
			double max = 0.0;
			// The out parameters are filled by GetFeederMinMax, so the 0.0 initial values are not
			// used as the range.
			_CommonData.TorvavelManagerData.GetFeederMinMax(out min, out max);
			_wireSpeedAnalogMeter.MaxLevel = max;
			_wireSpeedAnalogMeter.MinLevel = min;
			_wireSpeedAnalogMeter.Enabled = true;
			_wireSpeedAnalogMeter.Value = _wireSpeedAnalogMeter.MinLevel;
		}
		#endregion
		#region _sig_RobotReady_Changed
		private void _sig_RobotReady_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_RobotReady_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_RobotReady_Changed_GUI(object sender, EventArgs e)
		{
			// Any value other than 1 shows the LED as off. The same rule holds for every digital
			// handler below.
			if(_sig_RobotReady.Value == 1)
				sig_RobotReady.Value = 1;
			else
				sig_RobotReady.Value = 0;
		}
		#endregion
		#region _sig_WeldingStart_Changed
		private void _sig_WeldingStart_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_WeldingStart_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_WeldingStart_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_WeldingStart.Value == 1)
				sig_WeldingStart.Value = 1;
			else
				sig_WeldingStart.Value = 0;
		}
		#endregion
		#region _sig_GasTest_Changed
		private void _sig_GasTest_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_GasTest_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_GasTest_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_GasTest.Value == 1)
				sig_GasTest.Value = 1;
			else
				sig_GasTest.Value = 0;
		}
		#endregion
		#region _sig_TouchSensing_Changed
		private void _sig_TouchSensing_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_TouchSensing_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_TouchSensing_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_TouchSensing.Value == 1)
				sig_TouchSensing.Value = 1;
			else
				sig_TouchSensing.Value = 0;
		}
		#endregion

		#region _sig_PowerSourceReady_Changed
		private void _sig_PowerSourceReady_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_PowerSourceReady_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_PowerSourceReady_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_PowerSourceReady.Value == 1)
				sig_PowerSourceReady.Value = 1;
			else
				sig_PowerSourceReady.Value = 0;
		}
		#endregion
		#region _sig_ArcStable_Changed
		private void _sig_ArcStable_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_ArcStable_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_ArcStable_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_ArcStable.Value == 1)
				sig_ArcStable.Value = 1;
			else
				sig_ArcStable.Value = 0;
		}
		#endregion
		#region _sig_ProcessActive_Changed
		private void _sig_ProcessActive_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_ProcessActive_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_ProcessActive_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_ProcessActive.Value == 1)
				sig_ProcessActive.Value = 1;
			else
				sig_ProcessActive.Value = 0;
		}
		#endregion
		#region _sig_MainCurrentSignal_Changed
		private void _sig_MainCurrentSignal_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_MainCurrentSignal_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_MainCurrentSignal_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_MainCurrentSignal.Value == 1)
				sig_MainCurrentSignal.Value = 1;
			else
				sig_MainCurrentSignal.Value = 0;
		}
		#endregion
		#region _sig_WireStickControl_Changed
		private void _sig_WireStickControl_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_WireStickControl_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_WireStickControl_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_WireStickControl.Value == 1)
				sig_WireStickControl.Value = 1;
			else
				sig_WireStickControl.Value = 0;
		}
		#endregion
		#region _sig_RobotAccess_Changed
		private void _sig_RobotAccess_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_RobotAccess_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_RobotAccess_Changed_GUI(object sender, EventArgs e)
		{
			if (_sig_RobotAccess.Value == 1)
				sig_RobotAccess.Value = 1;
			else
				sig_RobotAccess.Value = 0;
		}
		#endregion

		#region _sig_JobMode_Changed
		private void _sig_JobMode_Changed(object sender, SignalChangedEventArgs e)
		{
			Invoke(new EventHandler(_sig_JobMode_Changed_GUI), new Object[] { sender, e });
		}

		private void _sig_JobMode_Changed_GUI(object sender, EventArgs e)
		{
			// Casts the group value to the power-source mode enum for its name and appends the raw
			// number, e.g. group value 2 gives "<mode name> (2)".
			l_OperationMode.Text = $"{_CommonData.TorvavelManagerData.GetPowerSourceModeString((TorvavelHelpers.TorvavelPowerSourceMode)_sig_JobMode.GroupValue)} ({_sig_JobMode.GroupValue})";
			l_OperationMode.Visible = true;
		}
		#endregion

		#region ConnectRapidData
		/// <summary>
		/// ConnectRapidData, the counterpart of DisconnectRapiddata. Reads the weld system's
		/// equipment I/O attributes VoltageMeas, CurrentMeas, WireFeedMeas (analog inputs),
		/// TcpSpeed (analog output) and JobPort (group signal). aoTCPSpeed and _sig_JobNo are
		/// kept by DisconnectRapiddata, so they are looked up only once.
		/// </summary>
		void ConnectRapidData()
		{
			// Reconnecting first drops the analog subscriptions made earlier, so handlers are not
			// attached twice.
			if (_RapidDataConnected)
			{
				DisconnectRapiddata();
			}
			try
			{
				using (ConfigurationDatabaseHelper cfdb = new ConfigurationDatabaseHelper(_Controller))
				{
					string ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, _CommonData.ArcSystemNumber, "VoltageMeas");
					// An empty name skips that signal, leaving its field null after a disconnect,
					// so the matching readout simply stops updating.
					if (ioSignalName != String.Empty)
					{
						aiVoltageMeas = _Controller.IOSystem.GetSignal(ioSignalName);
						if (aiVoltageMeas != null) aiVoltageMeas.Changed += new SignalChangedEventHandler(aiVoltageMeas_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, _CommonData.ArcSystemNumber, "CurrentMeas");
					if (ioSignalName != String.Empty)
					{
						aiCurrentMeas = _Controller.IOSystem.GetSignal(ioSignalName);
						if (aiCurrentMeas != null) aiCurrentMeas.Changed += new SignalChangedEventHandler(aiCurrentMeas_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, _CommonData.ArcSystemNumber, "WireFeedMeas");
					if (ioSignalName != String.Empty)
					{
						aiWireSpeed = _Controller.IOSystem.GetSignal(ioSignalName);
						if (aiWireSpeed != null) aiWireSpeed.Changed += new SignalChangedEventHandler(aiWireSpeed_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, _CommonData.ArcSystemNumber, "TcpSpeed");
					// Subscribed only while the field is still null, so repeated connects keep a
					// single handler on it.
					if (aoTCPSpeed == null && ioSignalName != String.Empty)
					{
						aoTCPSpeed = _Controller.IOSystem.GetSignal(ioSignalName);
						if (aoTCPSpeed != null) aoTCPSpeed.Changed += new SignalChangedEventHandler(aoTCPSpeed_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, _CommonData.ArcSystemNumber, "JobPort");
					if (_sig_JobNo == null && ioSignalName != String.Empty)
					{
						// The as-cast leaves the field null when the signal is not a group signal,
						// and then no handler is attached.
						_sig_JobNo = _Controller.IOSystem.GetSignal(ioSignalName) as GroupSignal;
						if (_sig_JobNo != null) _sig_JobNo.Changed += new SignalChangedEventHandler(_sig_JobNo_Changed);
					}
				}
				// Reached only when no lookup threw; after a failure the flag stays false.
				_RapidDataConnected = true;
			}
			catch (Exception ex)
			{
				GTPUMessageBox.Show(this, null, "ConnectRapidData error" + ex.Message);
			}
		}
		#endregion
		#region ConnectSignals
		/// <summary>
		/// ConnectSignals
		/// </summary>
		void ConnectSignals()
		{
			if (_SignalsConnected)
			{
				DisconnectSignals();
			}
			try
			{
				using (ConfigurationDatabaseHelper cfdb = new ConfigurationDatabaseHelper(_Controller))
				{
					// These lookups pass arc system 1, whereas ConnectRapidData uses
					// _CommonData.ArcSystemNumber.
					string ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "RobotReady");
					if (ioSignalName != String.Empty)
					{
						_sig_RobotReady = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_RobotReady != null) _sig_RobotReady.Changed += new SignalChangedEventHandler(_sig_RobotReady_Changed);
					}

					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "WelderRdyDO");
					if (ioSignalName != String.Empty)
					{
						_sig_WeldingStart = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_WeldingStart != null) _sig_WeldingStart.Changed += new SignalChangedEventHandler(_sig_WeldingStart_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "GasOn");
					if (ioSignalName != String.Empty)
					{
						_sig_GasTest = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_GasTest != null) _sig_GasTest.Changed += new SignalChangedEventHandler(_sig_GasTest_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "TouchSenseDO");
					if (ioSignalName != String.Empty)
					{
						_sig_TouchSensing = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_TouchSensing != null) _sig_TouchSensing.Changed += new SignalChangedEventHandler(_sig_TouchSensing_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "WelderReady");
					if (ioSignalName != String.Empty)
					{
						_sig_PowerSourceReady = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_PowerSourceReady != null) _sig_PowerSourceReady.Changed += new SignalChangedEventHandler(_sig_PowerSourceReady_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "ArcEst");
					if (ioSignalName != String.Empty)
					{
						_sig_ArcStable = _Controller.IOSystem.GetSignal(ioSignalName) as DigitalSignal;
						if (_sig_ArcStable != null) _sig_ArcStable.Changed += new SignalChangedEventHandler(_sig_ArcStable_Changed);
					}
					ioSignalName = cfdb.Get_TORVAVEL_EQUIP_IO_Name(_CommonData.TaskNumber, 1, "ModePort");
					if (ioSignalName != String.Empty)
					{
						_sig_JobMode = _Controller.IOSystem.GetSignal(ioSignalName) as GroupSignal;
						if (_sig_JobMode != null) _sig_JobMode.Changed += new SignalChangedEventHandler(_sig_JobMode_Changed);
					}
					// Processes
					List<String> names;
					// The same query InitializeDataBinding uses for the switch's output; only the
					// first name is used.
					names = cfdb.GetSignalNames(IOFilterTypes.Digital | IOFilterTypes.Output, _CommonData.SelectedWeldSystem.IoUnitName, new string[] { "31" });
					_sig_WeldingSimulation = _Controller.IOSystem.GetSignal(names[0]) as DigitalSignal;
					// Four entries are requested and names[0] to names[3] are assigned in that
					// order. With fewer than four names, indexing throws into the catch below; any
					// signals already hooked stay hooked and _SignalsConnected stays false.
					names = cfdb.GetSignalNames(IOFilterTypes.Digital | IOFilterTypes.Input, _CommonData.SelectedWeldSystem.IoUnitName, new string[] { "2", "3", "24", "26" });
					_sig_ProcessActive = _Controller.IOSystem.GetSignal(names[0]) as DigitalSignal;
					if (_sig_ProcessActive != null) _sig_ProcessActive.Changed += new SignalChangedEventHandler(_sig_ProcessActive_Changed);
					_sig_MainCurrentSignal = _Controller.IOSystem.GetSignal(names[1]) as DigitalSignal;
					if (_sig_MainCurrentSignal != null) _sig_MainCurrentSignal.Changed += new SignalChangedEventHandler(_sig_MainCurrentSignal_Changed);
					_sig_WireStickControl = _Controller.IOSystem.GetSignal(names[2]) as DigitalSignal;
					if (_sig_WireStickControl != null) _sig_WireStickControl.Changed += new SignalChangedEventHandler(_sig_WireStickControl_Changed);
					_sig_RobotAccess = _Controller.IOSystem.GetSignal(names[3]) as DigitalSignal;
					if (_sig_RobotAccess != null) _sig_RobotAccess.Changed += new SignalChangedEventHandler(_sig_RobotAccess_Changed);
				}

				// Set only after all lookups have succeeded.
				_SignalsConnected = true;
			}
			catch (Exception ex)
			{
				// The error is shown to the user instead of being thrown, so the tab change itself
				// goes ahead.
				GTPUMessageBox.Show(this, null, "ConnectSignals error" + ex.Message);
			}
		}
		#endregion
		#region DisconnectSignals
		/// <summary>
		/// Disconnect from the signals < for memory reason we need to destroy the connection> - This is done for both Rapid and I/O
		/// </summary>
		void DisconnectSignals()
		{
			// Does not test _SignalsConnected; it releases every non-null field, so a connect that
			// failed partway is still cleaned up.
			try
			{
				if (_sig_JobMode != null)
				{
					_sig_JobMode.Changed -= new SignalChangedEventHandler(_sig_JobMode_Changed);
					_sig_JobMode.Dispose();
					_sig_JobMode = null;
				}

				if (_sig_RobotReady != null)
				{
					_sig_RobotReady.Changed -= new SignalChangedEventHandler(_sig_RobotReady_Changed);
					_sig_RobotReady.Dispose();
					_sig_RobotReady = null;
				}
				if (_sig_WeldingStart != null)
				{
					_sig_WeldingStart.Changed -= new SignalChangedEventHandler(_sig_WeldingStart_Changed);
					_sig_WeldingStart.Dispose();
					_sig_WeldingStart = null;
				}
				if (_sig_GasTest != null)
				{
					_sig_GasTest.Changed -= new SignalChangedEventHandler(_sig_GasTest_Changed);
					_sig_GasTest.Dispose();
					_sig_GasTest = null;
				}
				// This signal has no Changed handler to remove, so it is only disposed.
				if (_sig_WeldingSimulation != null)
				{
					_sig_WeldingSimulation.Dispose();
					_sig_WeldingSimulation = null;
				}
				if (_sig_TouchSensing != null)
				{
					_sig_TouchSensing.Changed -= new SignalChangedEventHandler(_sig_TouchSensing_Changed);
					_sig_TouchSensing.Dispose();
					_sig_TouchSensing = null;
				}
				if (_sig_PowerSourceReady != null)
				{
					_sig_PowerSourceReady.Changed -= new SignalChangedEventHandler(_sig_PowerSourceReady_Changed);
					_sig_PowerSourceReady.Dispose();
					_sig_PowerSourceReady = null;
				}
				if (_sig_ArcStable != null)
				{
					_sig_ArcStable.Changed -= new SignalChangedEventHandler(_sig_ArcStable_Changed);
					_sig_ArcStable.Dispose();
					_sig_ArcStable = null;
				}
				if (_sig_ProcessActive != null)
				{
					_sig_ProcessActive.Changed -= new SignalChangedEventHandler(_sig_ProcessActive_Changed);
					_sig_ProcessActive.Dispose();
					_sig_ProcessActive = null;
				}
				if (_sig_MainCurrentSignal != null)
				{
					_sig_MainCurrentSignal.Changed -= new SignalChangedEventHandler(_sig_MainCurrentSignal_Changed);
					_sig_MainCurrentSignal.Dispose();
					_sig_MainCurrentSignal = null;
				}
				if (_sig_WireStickControl != null)
				{
					_sig_WireStickControl.Changed -= new SignalChangedEventHandler(_sig_WireStickControl_Changed);
					_sig_WireStickControl.Dispose();
					_sig_WireStickControl = null;
				}
				if (_sig_RobotAccess != null)
				{
					_sig_RobotAccess.Changed -= new SignalChangedEventHandler(_sig_RobotAccess_Changed);
					_sig_RobotAccess.Dispose();
					_sig_RobotAccess = null;
				}
			}
			catch { }
			// Cleared even if a release threw, matching DisconnectRapiddata.
			_SignalsConnected = false;
		}
		#endregion
		#endregion
	}
}
