/*
 * Lays out the monitor form's controls: a command bar with a Close item, task and arc-system
 * labels, and a two-page tab control. The Runtime Data page holds voltage, current and wire-feed
 * group boxes, each with a caption and a grey digital readout, plus job-number and weld-speed
 * fields. The I/O status page holds one group box of LEDs for robot-to-power-source signals and
 * one for power-source-to-robot signals. The analog meters declared here and the nested
 * authorization-checking switch are created and placed in code in MonitorForm.cs.
 */
using ABB.Robotics.Controllers;
using ABB.Robotics.Processes.Arc;
using ABB.Robotics.Tps.Windows.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TpsViewTorvavelInterface
{
	public partial class MonitorForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// The design-time titles are placeholders; the constructor overwrites Text with the
		/// selected weld system's task and system names.
		/// </summary>
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_Task;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_ArcSystem;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_VoltageMeter;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_CurrentMeter;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_WireSpeedMeter;
		private global::ABB.Robotics.Tps.Windows.Forms.CommandBar cb_MonitorCommandBar;
		private global::ABB.Robotics.Tps.Windows.Forms.MenuItem mb_MonitorClose;
		private System.ComponentModel.IContainer components;
		private global::ABB.Robotics.Tps.Windows.Forms.TabControl tc_Monitor;
		private global::ABB.Robotics.Tps.Windows.Forms.TabPage tc_Monitor_pg_1;
		private global::ABB.Robotics.Tps.Windows.Forms.TabPage tc_Monitor_pg_2;
		private global::ABB.Robotics.Tps.Windows.Forms.GroupBox gb_RobotToPowerSource;
		private global::ABB.Robotics.Tps.Windows.Forms.GroupBox gb_PowerSourceToRobot;
		private global::ABB.Robotics.Tps.Windows.Forms.TextBox tb_Mode;
		/// <summary>
		/// Each LED's Value is set to 1 or 0 by the matching _GUI handler while the I/O status page
		/// has its signals connected.
		/// </summary>
		private Led sig_TouchSensing;
		private Led sig_GasTest;
		private Led sig_WeldingStart;
		private Led sig_RobotReady;
		/// <summary>
		/// Hidden at design time and made visible by the first job-mode change, which writes the
		/// mode name and raw group value into it.
		/// </summary>
		private TpsLabel l_OperationMode;
		private Led sig_RobotAccess;
		private Led sig_WireStickControl;
		private Led sig_MainCurrentSignal;
		private Led sig_ProcessActive;
		private Led sig_ArcStable;
		private Led sig_PowerSourceReady;

		#region InitializeComponent
		/// <summary>
		/// InitializeComponent
		/// </summary>
		private void InitializeComponent()
		{
			this.cb_MonitorCommandBar = new global::ABB.Robotics.Tps.Windows.Forms.CommandBar();
			this.mb_MonitorClose = new global::ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.l_Task = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_ArcSystem = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tc_Monitor = new global::ABB.Robotics.Tps.Windows.Forms.TabControl();
			this.tc_Monitor_pg_2 = new global::ABB.Robotics.Tps.Windows.Forms.TabPage();
			this.gb_PowerSourceToRobot = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.sig_RobotAccess = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_WireStickControl = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_MainCurrentSignal = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_ProcessActive = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_ArcStable = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_PowerSourceReady = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.gb_RobotToPowerSource = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.tb_Mode = new ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.sig_TouchSensing = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_GasTest = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_WeldingStart = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.sig_RobotReady = new ABB.Robotics.Tps.Windows.Forms.Led();
			this.l_OperationMode = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tc_Monitor_pg_1 = new global::ABB.Robotics.Tps.Windows.Forms.TabPage();
			this.tb_WeldSpeedUnit = new global::ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.tb_WeldSpeed = new global::ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.gb_WireSpeedMeter = new global::ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.l_WireSpeedMeter = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_WireSpeedDigital = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tb_JobNo = new global::ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.l_JobNo = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.gb_CurrentMeter = new global::ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.l_CurrentMeter = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_CurrentDigital = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_WeldSpeed = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.gb_VoltageMeter = new global::ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.l_VoltageMeter = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_VoltageDigital = new global::ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tc_Monitor.SuspendLayout();
			this.tc_Monitor_pg_2.SuspendLayout();
			this.gb_PowerSourceToRobot.SuspendLayout();
			this.gb_RobotToPowerSource.SuspendLayout();
			this.tc_Monitor_pg_1.SuspendLayout();
			this.gb_WireSpeedMeter.SuspendLayout();
			this.gb_CurrentMeter.SuspendLayout();
			this.gb_VoltageMeter.SuspendLayout();
			this.SuspendLayout();
			// 
			// cb_MonitorCommandBar
			// 
			this.cb_MonitorCommandBar.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.cb_MonitorCommandBar.Location = new System.Drawing.Point(0, 347);
			this.cb_MonitorCommandBar.MenuItems.Add(this.mb_MonitorClose);
			this.cb_MonitorCommandBar.Size = new System.Drawing.Size(640, 43);
			this.cb_MonitorCommandBar.TabIndex = 6;
			// 
			// mb_MonitorClose
			// 
			this.mb_MonitorClose.Checked = false;
			this.mb_MonitorClose.DockToRight = true;
			this.mb_MonitorClose.Enabled = true;
			this.mb_MonitorClose.Image = null;
			this.mb_MonitorClose.ImageSelected = null;
			this.mb_MonitorClose.Index = 0;
			this.mb_MonitorClose.Pressed = false;
			this.mb_MonitorClose.Text = "Close";
			this.mb_MonitorClose.Width = 128;
			// 
			// l_Task
			// 
			this.l_Task.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_Task.Location = new System.Drawing.Point(499, 0);
			this.l_Task.Size = new System.Drawing.Size(80, 24);
			this.l_Task.TabIndex = 7;
			this.l_Task.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_Task.Title = "T_ROB1";
			// 
			// l_ArcSystem
			// 
			this.l_ArcSystem.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_ArcSystem.Location = new System.Drawing.Point(579, 0);
			this.l_ArcSystem.Size = new System.Drawing.Size(60, 24);
			this.l_ArcSystem.TabIndex = 8;
			this.l_ArcSystem.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_ArcSystem.Title = "Arc1";
			// 
			// tc_Monitor
			// 
			this.tc_Monitor.Controls.Add(this.tc_Monitor_pg_1);
			this.tc_Monitor.Controls.Add(this.tc_Monitor_pg_2);
			this.tc_Monitor.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tc_Monitor.ImageList = null;
			this.tc_Monitor.Location = new System.Drawing.Point(1, 25);
			this.tc_Monitor.SelectedIndex = 0;
			this.tc_Monitor.Size = new System.Drawing.Size(637, 322);
			this.tc_Monitor.TabIndex = 18;
			this.tc_Monitor.TabPages.Add(this.tc_Monitor_pg_1);
			this.tc_Monitor.TabPages.Add(this.tc_Monitor_pg_2);
			this.tc_Monitor.SelectedIndexChanged += new System.EventHandler(this.tc_Monitor_SelectedIndexChanged);
			// 
			// tc_Monitor_pg_2
			// 
			this.tc_Monitor_pg_2.Controls.Add(this.gb_PowerSourceToRobot);
			this.tc_Monitor_pg_2.Controls.Add(this.gb_RobotToPowerSource);
			this.tc_Monitor_pg_2.ImageIndex = -1;
			this.tc_Monitor_pg_2.Location = new System.Drawing.Point(0, 40);
			this.tc_Monitor_pg_2.Size = new System.Drawing.Size(637, 282);
			this.tc_Monitor_pg_2.TabIndex = 2;
			this.tc_Monitor_pg_2.Text = "I/O status";
			// 
			// gb_PowerSourceToRobot
			// 
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_RobotAccess);
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_WireStickControl);
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_MainCurrentSignal);
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_ProcessActive);
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_ArcStable);
			this.gb_PowerSourceToRobot.Controls.Add(this.sig_PowerSourceReady);
			this.gb_PowerSourceToRobot.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_PowerSourceToRobot.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
			this.gb_PowerSourceToRobot.Location = new System.Drawing.Point(320, 2);
			this.gb_PowerSourceToRobot.Name = "gb_PowerSourceToRobot";
			this.gb_PowerSourceToRobot.Size = new System.Drawing.Size(315, 276);
			this.gb_PowerSourceToRobot.Title = "Power Source -> Robot";
			this.gb_PowerSourceToRobot.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// sig_RobotAccess
			// 
			this.sig_RobotAccess.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_RobotAccess.IndeterminateImage = null;
			this.sig_RobotAccess.Location = new System.Drawing.Point(3, 232);
			this.sig_RobotAccess.OffImage = null;
			this.sig_RobotAccess.OnImage = null;
			this.sig_RobotAccess.Size = new System.Drawing.Size(309, 36);
			this.sig_RobotAccess.TabIndex = 9;
			this.sig_RobotAccess.Text = "Robot access";
			// 
			// sig_WireStickControl
			// 
			this.sig_WireStickControl.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_WireStickControl.IndeterminateImage = null;
			this.sig_WireStickControl.Location = new System.Drawing.Point(3, 190);
			this.sig_WireStickControl.OffImage = null;
			this.sig_WireStickControl.OnImage = null;
			this.sig_WireStickControl.Size = new System.Drawing.Size(309, 36);
			this.sig_WireStickControl.TabIndex = 8;
			this.sig_WireStickControl.Text = "Wire stick control";
			// 
			// sig_MainCurrentSignal
			// 
			this.sig_MainCurrentSignal.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_MainCurrentSignal.IndeterminateImage = null;
			this.sig_MainCurrentSignal.Location = new System.Drawing.Point(3, 148);
			this.sig_MainCurrentSignal.OffImage = null;
			this.sig_MainCurrentSignal.OnImage = null;
			this.sig_MainCurrentSignal.Size = new System.Drawing.Size(309, 36);
			this.sig_MainCurrentSignal.TabIndex = 7;
			this.sig_MainCurrentSignal.Text = "Main current signal";
			// 
			// sig_ProcessActive
			// 
			this.sig_ProcessActive.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_ProcessActive.IndeterminateImage = null;
			this.sig_ProcessActive.Location = new System.Drawing.Point(3, 106);
			this.sig_ProcessActive.OffImage = null;
			this.sig_ProcessActive.OnImage = null;
			this.sig_ProcessActive.Size = new System.Drawing.Size(309, 36);
			this.sig_ProcessActive.TabIndex = 6;
			this.sig_ProcessActive.Text = "Process active";
			// 
			// sig_ArcStable
			// 
			this.sig_ArcStable.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_ArcStable.IndeterminateImage = null;
			this.sig_ArcStable.Location = new System.Drawing.Point(3, 64);
			this.sig_ArcStable.OffImage = null;
			this.sig_ArcStable.OnImage = null;
			this.sig_ArcStable.Size = new System.Drawing.Size(309, 36);
			this.sig_ArcStable.TabIndex = 5;
			this.sig_ArcStable.Text = "Arc Stable";
			// 
			// sig_PowerSourceReady
			// 
			this.sig_PowerSourceReady.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_PowerSourceReady.IndeterminateImage = null;
			this.sig_PowerSourceReady.Location = new System.Drawing.Point(3, 22);
			this.sig_PowerSourceReady.OffImage = null;
			this.sig_PowerSourceReady.OnImage = null;
			this.sig_PowerSourceReady.Size = new System.Drawing.Size(309, 36);
			this.sig_PowerSourceReady.TabIndex = 3;
			this.sig_PowerSourceReady.Text = "Power Source Ready";
			// 
			// gb_RobotToPowerSource
			// 
			this.gb_RobotToPowerSource.Controls.Add(this.tb_Mode);
			this.gb_RobotToPowerSource.Controls.Add(this.sig_TouchSensing);
			this.gb_RobotToPowerSource.Controls.Add(this.sig_GasTest);
			this.gb_RobotToPowerSource.Controls.Add(this.sig_WeldingStart);
			this.gb_RobotToPowerSource.Controls.Add(this.sig_RobotReady);
			this.gb_RobotToPowerSource.Controls.Add(this.l_OperationMode);
			this.gb_RobotToPowerSource.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_RobotToPowerSource.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
			this.gb_RobotToPowerSource.Location = new System.Drawing.Point(2, 2);
			this.gb_RobotToPowerSource.Name = "gb_RobotToPowerSource";
			this.gb_RobotToPowerSource.Size = new System.Drawing.Size(315, 276);
			this.gb_RobotToPowerSource.Title = "Robot -> Power Source";
			this.gb_RobotToPowerSource.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// tb_Mode
			// 
			this.tb_Mode.CaretVisible = false;
			this.tb_Mode.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tb_Mode.Location = new System.Drawing.Point(4, 29);
			this.tb_Mode.Multiline = true;
			this.tb_Mode.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
			this.tb_Mode.SelectionLength = 0;
			this.tb_Mode.SelectionStart = 0;
			this.tb_Mode.SelectionVisible = false;
			this.tb_Mode.Size = new System.Drawing.Size(152, 25);
			this.tb_Mode.TabIndex = 9;
			this.tb_Mode.Text = "Operation Mode:";
			this.tb_Mode.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.tb_Mode.WordWrap = true;
			// 
			// sig_TouchSensing
			// 
			this.sig_TouchSensing.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_TouchSensing.IndeterminateImage = null;
			this.sig_TouchSensing.Location = new System.Drawing.Point(3, 233);
			this.sig_TouchSensing.OffImage = null;
			this.sig_TouchSensing.OnImage = null;
			this.sig_TouchSensing.Size = new System.Drawing.Size(309, 36);
			this.sig_TouchSensing.TabIndex = 8;
			this.sig_TouchSensing.Text = "Touch sensing";
			// 
			// sig_GasTest
			// 
			this.sig_GasTest.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_GasTest.IndeterminateImage = null;
			this.sig_GasTest.Location = new System.Drawing.Point(3, 149);
			this.sig_GasTest.OffImage = null;
			this.sig_GasTest.OnImage = null;
			this.sig_GasTest.Size = new System.Drawing.Size(309, 36);
			this.sig_GasTest.TabIndex = 6;
			this.sig_GasTest.Text = "Gas test";
			// 
			// sig_WeldingStart
			// 
			this.sig_WeldingStart.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_WeldingStart.IndeterminateImage = null;
			this.sig_WeldingStart.Location = new System.Drawing.Point(3, 107);
			this.sig_WeldingStart.OffImage = null;
			this.sig_WeldingStart.OnImage = null;
			this.sig_WeldingStart.Size = new System.Drawing.Size(309, 36);
			this.sig_WeldingStart.TabIndex = 5;
			this.sig_WeldingStart.Text = "Welding Start";
			// 
			// sig_RobotReady
			// 
			this.sig_RobotReady.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.sig_RobotReady.IndeterminateImage = null;
			this.sig_RobotReady.Location = new System.Drawing.Point(3, 65);
			this.sig_RobotReady.OffImage = null;
			this.sig_RobotReady.OnImage = null;
			this.sig_RobotReady.Size = new System.Drawing.Size(309, 36);
			this.sig_RobotReady.TabIndex = 3;
			this.sig_RobotReady.Text = "Robot Ready";
			// 
			// l_OperationMode
			// 
			this.l_OperationMode.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_OperationMode.Location = new System.Drawing.Point(156, 29);
			this.l_OperationMode.Size = new System.Drawing.Size(156, 24);
			this.l_OperationMode.TabIndex = 4;
			this.l_OperationMode.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_OperationMode.Title = "2";
			this.l_OperationMode.Visible = false;
			// 
			// tc_Monitor_pg_1
			// 
			this.tc_Monitor_pg_1.Controls.Add(this.tb_WeldSpeedUnit);
			this.tc_Monitor_pg_1.Controls.Add(this.tb_WeldSpeed);
			this.tc_Monitor_pg_1.Controls.Add(this.gb_WireSpeedMeter);
			this.tc_Monitor_pg_1.Controls.Add(this.tb_JobNo);
			this.tc_Monitor_pg_1.Controls.Add(this.l_JobNo);
			this.tc_Monitor_pg_1.Controls.Add(this.gb_CurrentMeter);
			this.tc_Monitor_pg_1.Controls.Add(this.l_WeldSpeed);
			this.tc_Monitor_pg_1.Controls.Add(this.gb_VoltageMeter);
			this.tc_Monitor_pg_1.ImageIndex = -1;
			this.tc_Monitor_pg_1.Location = new System.Drawing.Point(0, 40);
			this.tc_Monitor_pg_1.Size = new System.Drawing.Size(637, 282);
			this.tc_Monitor_pg_1.TabIndex = 1;
			this.tc_Monitor_pg_1.Text = "Runtime Data";
			// 
			// tb_WeldSpeedUnit
			// 
			this.tb_WeldSpeedUnit.CaretVisible = false;
			this.tb_WeldSpeedUnit.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tb_WeldSpeedUnit.Location = new System.Drawing.Point(489, 253);
			this.tb_WeldSpeedUnit.Multiline = true;
			this.tb_WeldSpeedUnit.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
			this.tb_WeldSpeedUnit.SelectionLength = 0;
			this.tb_WeldSpeedUnit.SelectionStart = 0;
			this.tb_WeldSpeedUnit.SelectionVisible = false;
			this.tb_WeldSpeedUnit.Size = new System.Drawing.Size(65, 24);
			this.tb_WeldSpeedUnit.TabIndex = 25;
			this.tb_WeldSpeedUnit.Text = "mm/s";
			this.tb_WeldSpeedUnit.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.tb_WeldSpeedUnit.WordWrap = true;
			// 
			// tb_WeldSpeed
			// 
			this.tb_WeldSpeed.CaretVisible = false;
			this.tb_WeldSpeed.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tb_WeldSpeed.Location = new System.Drawing.Point(368, 253);
			this.tb_WeldSpeed.Multiline = true;
			this.tb_WeldSpeed.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
			this.tb_WeldSpeed.SelectionLength = 0;
			this.tb_WeldSpeed.SelectionStart = 0;
			this.tb_WeldSpeed.SelectionVisible = false;
			this.tb_WeldSpeed.Size = new System.Drawing.Size(56, 24);
			this.tb_WeldSpeed.TabIndex = 21;
			this.tb_WeldSpeed.Text = "Weld Speed:";
			this.tb_WeldSpeed.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.tb_WeldSpeed.WordWrap = true;
			// 
			// gb_WireSpeedMeter
			// 
			this.gb_WireSpeedMeter.Controls.Add(this.l_WireSpeedMeter);
			this.gb_WireSpeedMeter.Controls.Add(this.l_WireSpeedDigital);
			this.gb_WireSpeedMeter.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_WireSpeedMeter.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
			this.gb_WireSpeedMeter.Location = new System.Drawing.Point(426, 5);
			this.gb_WireSpeedMeter.Name = "gb_WireSpeedMeter";
			this.gb_WireSpeedMeter.Size = new System.Drawing.Size(210, 245);
			this.gb_WireSpeedMeter.Title = "";
			this.gb_WireSpeedMeter.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// l_WireSpeedMeter
			// 
			this.l_WireSpeedMeter.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_WireSpeedMeter.Location = new System.Drawing.Point(5, 216);
			this.l_WireSpeedMeter.Size = new System.Drawing.Size(100, 24);
			this.l_WireSpeedMeter.TabIndex = 3;
			this.l_WireSpeedMeter.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_WireSpeedMeter.Title = "WireFeed:";
			// 
			// l_WireSpeedDigital
			// 
			this.l_WireSpeedDigital.BackColor = global::System.Drawing.Color.Gainsboro;
			this.l_WireSpeedDigital.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_WireSpeedDigital.Location = new System.Drawing.Point(110, 216);
			this.l_WireSpeedDigital.Size = new System.Drawing.Size(80, 24);
			this.l_WireSpeedDigital.TabIndex = 1;
			this.l_WireSpeedDigital.TextAlignment = global::System.Drawing.ContentAlignment.TopRight;
			this.l_WireSpeedDigital.Title = "0.0";
			// 
			// tb_JobNo
			// 
			this.tb_JobNo.CaretVisible = false;
			this.tb_JobNo.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tb_JobNo.Location = new System.Drawing.Point(70, 253);
			this.tb_JobNo.Multiline = true;
			this.tb_JobNo.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
			this.tb_JobNo.SelectionLength = 0;
			this.tb_JobNo.SelectionStart = 0;
			this.tb_JobNo.SelectionVisible = false;
			this.tb_JobNo.Size = new System.Drawing.Size(42, 24);
			this.tb_JobNo.TabIndex = 19;
			this.tb_JobNo.Text = "Job No:";
			this.tb_JobNo.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.tb_JobNo.WordWrap = true;
			// 
			// l_JobNo
			// 
			this.l_JobNo.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_JobNo.Location = new System.Drawing.Point(118, 251);
			this.l_JobNo.Size = new System.Drawing.Size(58, 24);
			this.l_JobNo.TabIndex = 18;
			this.l_JobNo.TextAlignment = global::System.Drawing.ContentAlignment.TopRight;
			this.l_JobNo.Title = "8";
			// 
			// gb_CurrentMeter
			// 
			this.gb_CurrentMeter.Controls.Add(this.l_CurrentMeter);
			this.gb_CurrentMeter.Controls.Add(this.l_CurrentDigital);
			this.gb_CurrentMeter.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_CurrentMeter.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
			this.gb_CurrentMeter.Location = new System.Drawing.Point(2, 5);
			this.gb_CurrentMeter.Name = "gb_CurrentMeter";
			this.gb_CurrentMeter.Size = new System.Drawing.Size(210, 245);
			this.gb_CurrentMeter.Title = "";
			this.gb_CurrentMeter.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// l_CurrentMeter
			// 
			this.l_CurrentMeter.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_CurrentMeter.Location = new System.Drawing.Point(5, 216);
			this.l_CurrentMeter.Size = new System.Drawing.Size(93, 24);
			this.l_CurrentMeter.TabIndex = 1;
			this.l_CurrentMeter.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_CurrentMeter.Title = "Current:";
			// 
			// l_CurrentDigital
			// 
			this.l_CurrentDigital.BackColor = global::System.Drawing.Color.Gainsboro;
			this.l_CurrentDigital.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_CurrentDigital.Location = new System.Drawing.Point(110, 216);
			this.l_CurrentDigital.Size = new System.Drawing.Size(80, 24);
			this.l_CurrentDigital.TabIndex = 0;
			this.l_CurrentDigital.TextAlignment = global::System.Drawing.ContentAlignment.TopRight;
			this.l_CurrentDigital.Title = "0.0";
			// 
			// l_WeldSpeed
			// 
			this.l_WeldSpeed.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_WeldSpeed.Location = new System.Drawing.Point(426, 251);
			this.l_WeldSpeed.Size = new System.Drawing.Size(58, 24);
			this.l_WeldSpeed.TabIndex = 20;
			this.l_WeldSpeed.TextAlignment = global::System.Drawing.ContentAlignment.TopRight;
			this.l_WeldSpeed.Title = "1234";
			// 
			// gb_VoltageMeter
			// 
			this.gb_VoltageMeter.Controls.Add(this.l_VoltageMeter);
			this.gb_VoltageMeter.Controls.Add(this.l_VoltageDigital);
			this.gb_VoltageMeter.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_VoltageMeter.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
			this.gb_VoltageMeter.Location = new System.Drawing.Point(214, 5);
			this.gb_VoltageMeter.Name = "gb_VoltageMeter";
			this.gb_VoltageMeter.Size = new System.Drawing.Size(210, 245);
			this.gb_VoltageMeter.Title = "";
			this.gb_VoltageMeter.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// l_VoltageMeter
			// 
			this.l_VoltageMeter.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.l_VoltageMeter.Location = new System.Drawing.Point(5, 216);
			this.l_VoltageMeter.Size = new System.Drawing.Size(93, 24);
			this.l_VoltageMeter.TabIndex = 2;
			this.l_VoltageMeter.TextAlignment = global::System.Drawing.ContentAlignment.TopLeft;
			this.l_VoltageMeter.Title = "Voltage:";
			// 
			// l_VoltageDigital
			// 
			this.l_VoltageDigital.BackColor = global::System.Drawing.Color.Gainsboro;
			this.l_VoltageDigital.Font = global::ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_VoltageDigital.Location = new System.Drawing.Point(110, 216);
			this.l_VoltageDigital.Size = new System.Drawing.Size(80, 24);
			this.l_VoltageDigital.TabIndex = 0;
			this.l_VoltageDigital.TextAlignment = global::System.Drawing.ContentAlignment.TopRight;
			this.l_VoltageDigital.Title = "0";
			// 
			// MonitorForm
			// 
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tc_Monitor);
			this.Controls.Add(this.l_ArcSystem);
			this.Controls.Add(this.l_Task);
			this.Controls.Add(this.cb_MonitorCommandBar);
			this.Size = new System.Drawing.Size(640, 390);
			this.Controls.SetChildIndex(this.cb_MonitorCommandBar, 0);
			this.Controls.SetChildIndex(this.l_Task, 0);
			this.Controls.SetChildIndex(this.l_ArcSystem, 0);
			this.Controls.SetChildIndex(this.tc_Monitor, 0);
			this.tc_Monitor.ResumeLayout(false);
			this.tc_Monitor_pg_2.ResumeLayout(false);
			this.gb_PowerSourceToRobot.ResumeLayout(false);
			this.gb_RobotToPowerSource.ResumeLayout(false);
			this.tc_Monitor_pg_1.ResumeLayout(false);
			this.gb_WireSpeedMeter.ResumeLayout(false);
			this.gb_CurrentMeter.ResumeLayout(false);
			this.gb_VoltageMeter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Buttons
		/// <summary>
		/// Created in InitializeCustomComponent rather than here, so MonitorForm.Dispose disposes
		/// them itself; their ranges are set by UpdateAnalogMetersMinMax.
		/// </summary>
		private global::ABB.Robotics.Processes.Arc.ArcCtrlAnalogMeter _voltageAnalogMeter;
		private global::ABB.Robotics.Processes.Arc.ArcCtrlAnalogMeter _currentAnalogMeter;
		private global::ABB.Robotics.Processes.Arc.ArcCtrlAnalogMeter _wireSpeedAnalogMeter;
		#endregion


		#region MyCustom Switch
		/// <summary>
		/// MyCustomSwitch. Description
		/// Switch with an Authorizationsystem
		/// </summary>
		public class MySwitch : ABB.Robotics.Tps.Windows.Forms.Switch
		{
			/// <summary>
			/// Each switch makes and owns its own Controller, used only to query the current user's
			/// grants.
			/// </summary>
			Controller _Controller;
			public MySwitch()
			{
				_Controller = new Controller();
			}
			// Check if the user have the grant to change the switch
			protected override void OnClick(EventArgs e)
			{
				// Without the write-I/O grant the click is not passed on to the base Switch, so
				// the base class never sees it.
				if (_Controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteIO) == false)
				{
					GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user.\nMissing grant: IO write access.");
					return;
				}
				base.OnClick(e);
			}
			// The switch's own controller goes with the switch.
			protected override void Dispose(bool disposing)
			{
				if (disposing && _Controller != null)
				{
					_Controller.Dispose();
					_Controller = null;
				}
				base.Dispose(disposing);
			}
		}
		#endregion

		private global::ABB.Robotics.Tps.Windows.Forms.TextBox tb_WeldSpeedUnit;
		private global::ABB.Robotics.Tps.Windows.Forms.TextBox tb_WeldSpeed;
		private global::ABB.Robotics.Tps.Windows.Forms.GroupBox gb_WireSpeedMeter;
		/// <summary>
		/// Written by the analog-change handlers with the formatted reading; the "0.0" title is
		/// only the value shown before the first change.
		/// </summary>
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_WireSpeedDigital;
		private global::ABB.Robotics.Tps.Windows.Forms.TextBox tb_JobNo;
		/// <summary>
		/// The "8" title is replaced by the job-number group value when that signal changes.
		/// </summary>
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_JobNo;
		private global::ABB.Robotics.Tps.Windows.Forms.GroupBox gb_CurrentMeter;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_CurrentDigital;
		/// <summary>
		/// The "1234" title is replaced by the TCP speed signal's value on each change.
		/// </summary>
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_WeldSpeed;
		private global::ABB.Robotics.Tps.Windows.Forms.GroupBox gb_VoltageMeter;
		private global::ABB.Robotics.Tps.Windows.Forms.TpsLabel l_VoltageDigital;

	}
}
