/*
 * Checks the monitor screen. Each test opens it through its button handler and sets power source
 * inputs on the controller's signals. The meters, digit labels and lamps are read straight after
 * with no wait, so the form must update as soon as a signal changes. Tab pages are switched
 * through tc_Monitor, with messages pumped after each switch. The welding simulation switch on
 * page 1 writes PS1_doWeldSim, which is polled with Until for up to 2 s, and that write must be
 * refused without the IO write grant.
 */
using System.Linq;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Processes.Arc;
using ABB.Robotics.Tps.Windows.Forms;
using PendantStubs;
using Xunit;

namespace TpsViewTorvavelInterface.Tests
{
    public class MonitorTests
    {
        // Inputs are set through the controller stand-in, as the power source would set them.
        static void SetSignal(string name, float value)
        {
            new Controller().IOSystem.GetSignal(name).Value = value;
        }

        static MonitorForm OpenMonitor(Pendant p)
        {
            Pendant.Click(p.View, "b_Monitor_Click");
            MonitorForm monitor = Pendant.Get<MonitorForm>(p.View, "_Monitor");
            Assert.NotNull(monitor);
            return monitor;
        }

        static void SelectPage(MonitorForm monitor, int page)
        {
            Pendant.Get<TabControl>(monitor, "tc_Monitor").SelectedIndex = page;
            // DoEvents lets the tab change's messages run before the test goes on.
            System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void AVoltageShowsInTheDigitsAndTheNeedleStaysInTheMeterRange()
        {
            using (Pendant p = new Pendant())
            {
                MonitorForm monitor = OpenMonitor(p);
                ArcCtrlAnalogMeter meter = Pendant.Get<ArcCtrlAnalogMeter>(monitor, "_voltageAnalogMeter");
                TpsLabel digits = Pendant.Get<TpsLabel>(monitor, "l_VoltageDigital");
                SetSignal("PS1_aiVoltage", 27.5f);
                Assert.Equal("27.5", digits.Text);
                // Inside the meter range the needle shows the value itself, to three places.
                Assert.Equal(27.5, meter.Value, 3);
                SetSignal("PS1_aiVoltage", 40.2f);
                Assert.Equal("40.2", digits.Text);
                // 40.2 still appears in the digits, but the needle stops at 35, the end of the
                // meter range.
                Assert.Equal(35, meter.Value);
            }
        }

        [Fact]
        public void AfterATabRoundTripTheShownMeterMovesAndTheSwitchWritesItsOutput()
        {
            using (Pendant p = new Pendant())
            {
                MonitorForm monitor = OpenMonitor(p);
                SelectPage(monitor, 1);
                SelectPage(monitor, 0);
                SetSignal("PS1_aiVoltage", 22f);
                // The meter checked is the one currently inside gb_VoltageMeter, taken as that
                // group's first ArcCtrlAnalogMeter child after the tab round trip.
                ArcCtrlAnalogMeter shown = Pendant.Get<GroupBox>(monitor, "gb_VoltageMeter").Controls.OfType<ArcCtrlAnalogMeter>().First();
                Assert.Equal(22, shown.Value);
                SelectPage(monitor, 1);
                Pendant.Get<MonitorForm.MySwitch>(monitor, "sw_WeldingSimulation").PerformClick();
                // The output is polled for up to 2 s because the switch's write may land after
                // PerformClick returns.
                Assert.True(Pendant.Until(() => new Controller().IOSystem.GetSignal("PS1_doWeldSim").Value == 1, 2000));
            }
        }

        [Fact]
        public void ALampOnTheIOPageFollowsItsSignal()
        {
            using (Pendant p = new Pendant())
            {
                MonitorForm monitor = OpenMonitor(p);
                SelectPage(monitor, 1);
                Led lamp = Pendant.Get<Led>(monitor, "sig_ArcStable");
                SetSignal("PS1_diArcEst", 1);
                // The lamp follows both edges, turning on and then off again.
                Assert.Equal(1, lamp.Value);
                SetSignal("PS1_diArcEst", 0);
                Assert.Equal(0, lamp.Value);
            }
        }

        [Fact]
        public void TheWeldingSimulationSwitchWritesItsOutputOnlyWithTheGrant()
        {
            using (Pendant p = new Pendant())
            {
                MonitorForm monitor = OpenMonitor(p);
                SelectPage(monitor, 1);
                MonitorForm.MySwitch sw = Pendant.Get<MonitorForm.MySwitch>(monitor, "sw_WeldingSimulation");
                Signal output = new Controller().IOSystem.GetSignal("PS1_doWeldSim");
                sw.PerformClick();
                Assert.True(Pendant.Until(() => output.Value == 1, 2000));
                // With grants denied, a second click shows the missing IO write grant. The output
                // stays at 1 from the first click.
                ControllerStandIn.DenyGrants(true);
                sw.PerformClick();
                Assert.Equal("UAS: The operation was not allowed for the given user.\nMissing grant: IO write access.", Pendant.Message);
                Assert.Equal(1, output.Value);
            }
        }
    }
}
