/*
 * Exchanges blocks of register values with one I/O unit through a request and acknowledge
 * handshake on controller signals. Open finds the unit's digital and group signals and checks that
 * every one exists. It then hooks Changed handlers on three status inputs, and those handlers turn
 * rising and falling edges into AutoResetEvents. Read and Write put an address and a count on
 * group outputs, raise a request output and block on the matching event for up to Timeout
 * milliseconds. They then drop the request and wait for the status input to fall. Read and Write
 * return false until Open has set up the signals, and Close or Dispose releases them so a later
 * Open builds them again.
 */
namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using ABB.Robotics.Controllers;
    using ABB.Robotics.Controllers.IOSystemDomain;
    using ABB.Robotics.Controllers.RapidDomain;
    using global::TpsViewTorvavelInterface.ControllerHelpers;

    /// <summary>
    /// Holds one set of signal objects at a time, tied to the unit name stored by the last Open
    /// that got past the name check.
    /// </summary>
    public class TorvavelIOCommunication : IDisposable
    {
        private Controller _controller = null;

        /// <summary>
        /// Reads the VendorId property and resolves signal names for the unit; Dispose(true)
        /// disposes it.
        /// </summary>
        private ConfigurationDatabaseHelper _configHelper = null;

        private IntegratedPowerSourceConfig _powerSourceConfig = null;

        /// <summary>
        /// Name of the unit whose signals are held; null means none are set up, so the next Open
        /// runs the full setup.
        /// </summary>
        private string _ioUnitName = null;

        private bool _disposed = false;

        private int _timeout = 5000;

        /// <summary>
        /// Milliseconds each handshake wait in Read and Write may block. One call waits twice, so a
        /// Read that gets no response at all takes about 2 × 5000 = 10000 ms with the default, not
        /// counting the clearing steps.
        /// </summary>
        public int Timeout
        {
            get
            {
                return _timeout;
            }

            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Set by the Changed handler on a rising edge of the ready-new-data input; Read waits on
        /// it for the data.
        /// </summary>
        private AutoResetEvent _newDataReadyEvent = null;

        /// <summary>
        /// Set on a falling edge of the ready-new-data input; Read and both clearing helpers wait
        /// on it to see the request released.
        /// </summary>
        private AutoResetEvent _newDataReadyResetEvent = null;

        /// <summary>
        /// Set on a rising edge of the write status input, which Write takes as the
        /// acknowledgement.
        /// </summary>
        private AutoResetEvent _writeEvent = null;

        /// <summary>
        /// Set on a falling edge of the write status input, awaited after Write or
        /// Clear_writeSignal drops the request.
        /// </summary>
        private AutoResetEvent _writeResetEvent = null;

        /// <summary>
        /// Set on a rising edge of the read status input; only Clear_readyNewDataSignal waits on
        /// it.
        /// </summary>
        private AutoResetEvent _readEvent = null;

        /// <summary>
        /// Looked up by weld system number rather than by unit name; Open and ResetIO only ever
        /// reset these two.
        /// </summary>
        private DigitalSignal _readSemaphoreSignal = null;

        private DigitalSignal _writeSemaphoreSignal = null;

        /// <summary>
        /// Request outputs: Read raises _readSignal and Write raises _writeSignal to start a
        /// transfer.
        /// </summary>
        private DigitalSignal _readSignal = null;

        private DigitalSignal _writeSignal = null;


        /// <summary>
        /// Register address for both Read and Write; its GroupMaxValue is the highest address
        /// either accepts.
        /// </summary>
        private GroupSignal _startingAddressSignal = null;

        private GroupSignal _quantityOfRegistersSignal = null;

        private GroupSignal _writeValue1Signal = null;

        private GroupSignal _writeValue2Signal = null;

        private GroupSignal _writeValue3Signal = null;

        private GroupSignal _writeValue4Signal = null;

        private GroupSignal _writeValue5Signal = null;

        private GroupSignal _writeValue6Signal = null;

        private GroupSignal _writeValue7Signal = null;

        private GroupSignal _writeValue8Signal = null;

        /// <summary>
        /// Index i holds the signal for value i + 1, so data[0] goes to the first value signal and
        /// at most eight values fit in one Write.
        /// </summary>
        private GroupSignal[] _writeValueSignals = null;

        /// <summary>
        /// Status inputs whose Changed events feed the AutoResetEvents above.
        /// </summary>
        private DigitalSignal _readStatusSignal = null;

        private DigitalSignal _writeStatusSignal = null;

        private DigitalSignal _readyNewDataSignal = null;


        private GroupSignal _startingAddressAckSignal = null;

        private GroupSignal _quantityOfRegistersAckSignal = null;

        private GroupSignal _readValue1Signal = null;

        private GroupSignal _readValue2Signal = null;

        private GroupSignal _readValue3Signal = null;

        private GroupSignal _readValue4Signal = null;

        /// <summary>
        /// Four entries, so one Read returns at most four values.
        /// </summary>
        private GroupSignal[] _readValueSignals = null;

        /// <summary>
        /// Welder mode, program and job outputs; they are written only while RAPID execution is not
        /// running.
        /// </summary>
        private GroupSignal _WelderMode = null;

        private GroupSignal _WelderProgramNumber = null;

        private GroupSignal _WelderJobNumber = null;

        /// <summary>
        /// Throws a plain Exception if either argument is null. All events start unsignaled, and no
        /// I/O is touched until Open.
        /// </summary>
        public TorvavelIOCommunication(Controller Controller, IntegratedPowerSourceConfig powerSourceConfig)
        {
            if (Controller != null && powerSourceConfig != null)
            {
                _controller = Controller;
                _powerSourceConfig = powerSourceConfig;

                _configHelper = new ConfigurationDatabaseHelper(_controller);

                _newDataReadyEvent = new AutoResetEvent(false);
                _newDataReadyResetEvent = new AutoResetEvent(false);
                _writeEvent = new AutoResetEvent(false);
                _writeResetEvent = new AutoResetEvent(false);
                _readEvent = new AutoResetEvent(false);


            }
            else
            {
                throw new Exception(String.Format("The argument {0} == null", ("Controller | powerSourceConfig")));
            }
        }

        ~TorvavelIOCommunication()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Returns Unknown for an empty name and for any failed setup, Disconnected when the read
        /// request output cannot be reset, and Connected otherwise.
        /// </summary>
        public IOState Open(string ioUnitName)
        {
            try
            {
                if (String.IsNullOrEmpty(ioUnitName))
                {
                    this.ResetObject();

                    return IOState.Unknown;
                }

                // With the same name as before, the setup is skipped and only the read request
                // reset below is tried again.
                if (_ioUnitName != ioUnitName)
                {
                    this.ResetObject();

                    _ioUnitName = ioUnitName;

                    // On a real controller the unit is accepted only if its configured VendorId
                    // equals "90". A virtual controller skips this check. The stored name is
                    // released again, so a later Open with the same name checks the unit anew.
                    if (!_controller.IsVirtual &&
                        _configHelper.ReadProperty(ConfigurationDatabaseHelper.EioTypeName.EioUnit, ioUnitName, "VendorId") != "90")
                    {
                        this.ResetObject();

                        return IOState.Unknown;
                    }

                    if (!this.CreateSignals())
                    {
                        this.ResetObject();

                        return IOState.Unknown;
                    }

                    // Both semaphore outputs start low before the handlers are attached.
                    _writeSemaphoreSignal.Reset();
                    _readSemaphoreSignal.Reset();

                    // Handlers are attached once per setup; DisposeSignals detaches them before
                    // disposing the signals.
                    _readyNewDataSignal.Changed += new SignalChangedEventHandler(_readyNewDataSignalWaitSet_Changed);
                    _readStatusSignal.Changed += new SignalChangedEventHandler(_readStatusSignal_Changed);
                    _writeStatusSignal.Changed += new SignalChangedEventHandler(_writeStatusSignalWaitSet_Changed);
                }

                try
                {
                    // Resetting the read request serves as the connection probe and leaves no read
                    // request pending.
                    _readSignal.Reset();
                }
                catch (Exception)
                {
                    return IOState.Disconnected;
                }

                return IOState.Connected;
            }
            catch (Exception)
            {
                // A setup that failed part way is released, so the next Open sets the unit up
                // again instead of taking the half-made signals for a connection.
                this.ResetObject();

                return IOState.Unknown;
            }
        }


        public void Close()
        {
            this.ResetObject();
        }


        /// <summary>
        /// Example: Read(100, 3, out d) sets address 100 and count 3, raises the read request and
        /// waits for ready-new-data to rise. It then copies the first three read value signals into
        /// d, drops the request and waits for ready-new-data to fall.
        /// </summary>
        public bool Read(uint address, int length, out uint[] data)
        {
            data = null;

            bool readSuccess = false;

            try
            {
                // A read request left high by an earlier call is dropped first, so the device sees
                // a fresh rising edge.
                if (_readSignal.Value == 1)
                {
                    this.Clear_readSignal();
                }

                // An address above the maximum writes no signal, and the call returns false with
                // data null.
                if (address <= _startingAddressSignal.GroupMaxValue)
                {
                    _startingAddressSignal.GroupValue = address;
                    _quantityOfRegistersSignal.GroupValue = (uint)length;

                    // If ready-new-data is still high from before, the rising edge Read waits for
                    // could not come; the helper cycles the request to bring the input low.
                    if (_readyNewDataSignal.Value == 1)
                    {
                        Clear_readyNewDataSignal();
                    }

                    // The event is reset before the request is raised, so an edge left over from
                    // earlier cannot satisfy this wait.
                    _newDataReadyEvent.Reset();
                    _readSignal.Set();

                    if (_newDataReadyEvent.WaitOne(_timeout, false))
                    {
                        // A length above four still runs the full handshake but leaves data null
                        // and returns false; a length of zero gives an empty array and true.
                        if (length <= _readValueSignals.Length)
                        {
                            data = new uint[length];

                            for (int i = 0; i < length; i++)
                            {
                                data[i] = _readValueSignals[i].GroupValue;
                            }

                            readSuccess = true;
                        }
                    }

                    // The closing half of the handshake: the request is dropped and Read waits for
                    // ready-new-data to fall. That wait's result does not change the return value,
                    // which is already decided.
                    _newDataReadyResetEvent.Reset();
                    _readSignal.Reset();
                    _newDataReadyResetEvent.WaitOne(_timeout, false);
                }
            }
            catch
            {
            }

            // Any exception, such as from signals not yet set up, leaves this false and data null.
            return readSuccess;
        }


        /// <summary>
        /// Waits up to 300 ms for ready-new-data to fall, then drops the read request and waits up
        /// to 300 ms more, so it takes at most 600 ms. Neither wait result is checked.
        /// </summary>
        private void Clear_readSignal()
        {
            _newDataReadyResetEvent.Reset();
            _newDataReadyResetEvent.WaitOne(300, false);

            _readSignal.Reset();
            _newDataReadyResetEvent.WaitOne(300, false);
        }


        /// <summary>
        /// Makes up to ten attempts. Each raises the read request, waits up to 1000 ms for read
        /// status to rise, drops the request and waits up to 1000 ms for ready-new-data to fall. In
        /// the worst case that is 10 × 2000 = 20000 ms. Only the falling edge counts as success;
        /// the read status wait result is ignored.
        /// </summary>
        private void Clear_readyNewDataSignal()
        {
            bool success = false;

            for (int i = 0; i < 10; i++)
            {
                _readEvent.Reset();
                _readSignal.Set();
                _readEvent.WaitOne(1000, false);
                _newDataReadyResetEvent.Reset();
                _readSignal.Reset();

                if (_newDataReadyResetEvent.WaitOne(1000, false))
                {
                    success = true;
                }

                if (success)
                {
                    break;
                }
            }

            // After ten failed attempts the read request is left low.
            if (!success)
            {
                _readSignal.Reset();
            }
        }



        /// <summary>
        /// Example: Write(10, 5, 6) sets address 10 and count 2, puts 5 and 6 on the first two
        /// value signals and leaves value signals three to eight as they were. It then raises the
        /// write request and waits for write status to rise.
        /// </summary>
        public bool Write(uint address, params uint[] data)
        {
            bool writeSuccess = false;

            try
            {
                // A write request still high from an earlier call is dropped first, so the device
                // sees a new rising edge.
                if (_writeSignal.Value == 1)
                {
                    this.Clear_writeSignal();
                }

                if (address <= _startingAddressSignal.GroupMaxValue)
                {
                    _startingAddressSignal.GroupValue = address;
                    _quantityOfRegistersSignal.GroupValue = (uint)data.Length;

                    // With more than eight values the address and count are already written, but
                    // no request is raised and the call returns false.
                    if (data.Length <= _writeValueSignals.Length)
                    {
                        for (int i = 0; i < data.Length; i++)
                        {
                            _writeValueSignals[i].GroupValue = data[i];
                        }

                        // The reset before raising the request keeps an old acknowledgement from
                        // counting for this write.
                        _writeEvent.Reset();
                        _writeSignal.Set();

                        if (_writeEvent.WaitOne(_timeout, false))
                        {
                            writeSuccess = true;
                        }

                        // Drops the request and waits up to Timeout for write status to fall;
                        // success depends only on the earlier acknowledgement.
                        _writeResetEvent.Reset();
                        _writeSignal.Reset();
                        _writeResetEvent.WaitOne(_timeout, false);
                    }
                }
            }
            catch
            {
            }

            // Null data or signals not yet set up throw inside the try, so the call returns false.
            return writeSuccess;
        }



        /// <summary>
        /// Waits up to 300 ms for write status to fall, then drops the write request and waits up
        /// to 300 ms more; the waits' results are not checked.
        /// </summary>
        private void Clear_writeSignal()
        {
            _writeResetEvent.Reset();
            _writeResetEvent.WaitOne(300, false);

            _writeSignal.Reset();
            _writeResetEvent.WaitOne(300, false);
        }


        /// <summary>
        /// The mode is written only while RAPID execution is not running. At any other time, and on any
        /// exception, the call does nothing.
        /// </summary>
        public void SetWelderMode(TorvavelPowerSourceMode Mode)
        {
            try
            {
                if (_controller.Rapid.ExecutionStatus != ExecutionStatus.Running)
                {
                    _WelderMode.GroupValue = (uint)Mode;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Writes the mode and, in Job mode, the number as the job number, else as the program
        /// number, only while RAPID is not running.
        /// </summary>
        public void SetWelderGroupSignals(TorvavelPowerSourceMode Mode, int ProgramNumber)
        {

            try
            {
                if (_controller.Rapid.ExecutionStatus != ExecutionStatus.Running)
                {
                    if (Mode == TorvavelPowerSourceMode.Job)
                    {
                        _WelderMode.GroupValue = (uint)Mode;
                        _WelderJobNumber.GroupValue = (uint)ProgramNumber;
                    }
                    else
                    {
                        _WelderMode.GroupValue = (uint)Mode;
                        _WelderProgramNumber.GroupValue = (uint)ProgramNumber;
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// These drive the write request directly, without waiting on any event; if the request is
        /// left high, the next Write clears it before starting.
        /// </summary>
        public void WriteSignalSet()
        {
            _writeSignal.Set();
        }

        public void WriteSignalReset()
        {
            _writeSignal.Reset();
        }


        /// <summary>
        /// Unlike Read and Write, failures propagate to the caller, for example when Open has not
        /// set up the signals. The welder mode, job and program signals are not written here.
        /// </summary>
        public void ResetIO()
        {
            //write all GroupSignals to Zero.
            try
            {
                _readSemaphoreSignal.Reset();
                _writeSemaphoreSignal.Reset();
                _readSignal.Reset();
                _writeSignal.Reset();


                _startingAddressSignal.GroupValue = 0;
                _quantityOfRegistersSignal.GroupValue = 0;
                _writeValue1Signal.GroupValue = 0;
                _writeValue2Signal.GroupValue = 0;
                _writeValue3Signal.GroupValue = 0;
                _writeValue4Signal.GroupValue = 0;
                _writeValue5Signal.GroupValue = 0;
                _writeValue6Signal.GroupValue = 0;
                _writeValue7Signal.GroupValue = 0;
                _writeValue8Signal.GroupValue = 0;

                // Clearing these keeps stale rising edges from satisfying the next wait. The
                // falling-edge events and _readEvent are reset by Read, Write and the clearing
                // helpers before each wait.
                _newDataReadyEvent.Reset();
                _writeEvent.Reset();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Feeds both ready-new-data events: value 1 signals a rising edge, and any other value a
        /// falling edge.
        /// </summary>
        private void _readyNewDataSignalWaitSet_Changed(object sender, SignalChangedEventArgs e)
        {
            if (e.NewSignalState.Value == 1)
            {
                _newDataReadyEvent.Set();
            }
            else
            {
                _newDataReadyResetEvent.Set();
            }
        }

        /// <summary>
        /// Only rising edges matter here; a falling read status sets nothing.
        /// </summary>
        private void _readStatusSignal_Changed(object sender, SignalChangedEventArgs e)
        {
            if (e.NewSignalState.Value == 1)
            {
                _readEvent.Set();
            }
        }

        /// <summary>
        /// Feeds both write events: value 1 signals the acknowledgement, and any other value the
        /// release.
        /// </summary>
        private void _writeStatusSignalWaitSet_Changed(object sender, SignalChangedEventArgs e)
        {
            if (e.NewSignalState.Value == 1)
            {
                _writeEvent.Set();
            }
            else
            {
                _writeResetEvent.Set();
            }
        }

        /// <summary>
        /// Disposes all signals and forgets the unit name, so the next Open with any name repeats
        /// the VendorId check and the signal setup.
        /// </summary>
        private void ResetObject()
        {
            this.DisposeSignals();

            _ioUnitName = null;
        }

        /// <summary>
        /// Returns false when any signal is missing. Any exception from the lookups below
        /// propagates to Open, which releases everything and returns Unknown.
        /// </summary>
        private bool CreateSignals()
        {
            // Cleared first, so a setup that fails leaves both arrays null.
            _writeValueSignals = null;
            _readValueSignals = null;

            List<string> signals;

            IOSystem ioSystem = _controller.IOSystem;

            // The weld system's ordinal number is appended to the semaphore names; for example,
            // ordinal 2 gives "soReadCommandSemaphore2".
            int weldsystemNo = _powerSourceConfig.WeldUnitMap.GetWeldSystem(_ioUnitName).OrdinalNumber;
            _readSemaphoreSignal = ioSystem.GetSignal("soReadCommandSemaphore" + weldsystemNo) as DigitalSignal;
            _writeSemaphoreSignal = ioSystem.GetSignal("soWriteCommandSemaphore" + weldsystemNo) as DigitalSignal;

            // The returned names are used by position: the first becomes the read request and the
            // second the write request.
            signals = _configHelper.GetSignalNames(IOFilterTypes.Digital | IOFilterTypes.Output, _ioUnitName,
                "168", "169"
                );

            _readSignal = ioSystem.GetSignal(signals[0]) as DigitalSignal;
            _writeSignal = ioSystem.GetSignal(signals[1]) as DigitalSignal;


            // Positions 0 and 1 give address and count, 2 to 9 the eight write values, and 10 to
            // 12 the welder mode, job number and program number.
            signals = _configHelper.GetSignalNames(IOFilterTypes.Group | IOFilterTypes.Output, _ioUnitName,
                "176-191", "192-207", "208-223", "224-239", "240-255", "256-271", "272-287", "288-303", "304-319", "320-335",
                "2-4,6-7", "16-23", "24-30"
                );

            _startingAddressSignal = ioSystem.GetSignal(signals[0]) as GroupSignal;
            _quantityOfRegistersSignal = ioSystem.GetSignal(signals[1]) as GroupSignal;

            _writeValue1Signal = ioSystem.GetSignal(signals[2]) as GroupSignal;
            _writeValue2Signal = ioSystem.GetSignal(signals[3]) as GroupSignal;
            _writeValue3Signal = ioSystem.GetSignal(signals[4]) as GroupSignal;
            _writeValue4Signal = ioSystem.GetSignal(signals[5]) as GroupSignal;
            _writeValue5Signal = ioSystem.GetSignal(signals[6]) as GroupSignal;
            _writeValue6Signal = ioSystem.GetSignal(signals[7]) as GroupSignal;
            _writeValue7Signal = ioSystem.GetSignal(signals[8]) as GroupSignal;
            _writeValue8Signal = ioSystem.GetSignal(signals[9]) as GroupSignal;

            _WelderMode = ioSystem.GetSignal(signals[10]) as GroupSignal;
            _WelderJobNumber = ioSystem.GetSignal(signals[11]) as GroupSignal;
            _WelderProgramNumber = ioSystem.GetSignal(signals[12]) as GroupSignal;


            // Positions 0 to 2 give the read status, write status and ready-new-data inputs.
            signals = _configHelper.GetSignalNames(IOFilterTypes.Digital | IOFilterTypes.Input, _ioUnitName,
                "168", "169", "170"
                );

            _readStatusSignal = ioSystem.GetSignal(signals[0]) as DigitalSignal;
            _writeStatusSignal = ioSystem.GetSignal(signals[1]) as DigitalSignal;
            _readyNewDataSignal = ioSystem.GetSignal(signals[2]) as DigitalSignal;


            // Positions 0 and 1 give the address and count acknowledgements, and 2 to 5 the four
            // read values.
            signals = _configHelper.GetSignalNames(IOFilterTypes.Group | IOFilterTypes.Input, _ioUnitName,
                "176-191", "192-207", "208-223", "224-239", "240-255", "256-271"
                );

            _startingAddressAckSignal = ioSystem.GetSignal(signals[0]) as GroupSignal;
            _quantityOfRegistersAckSignal = ioSystem.GetSignal(signals[1]) as GroupSignal;

            _readValue1Signal = ioSystem.GetSignal(signals[2]) as GroupSignal;
            _readValue2Signal = ioSystem.GetSignal(signals[3]) as GroupSignal;
            _readValue3Signal = ioSystem.GetSignal(signals[4]) as GroupSignal;
            _readValue4Signal = ioSystem.GetSignal(signals[5]) as GroupSignal;


            // The "as" casts give null for a signal of another type, so a wrong type fails setup
            // just as a missing signal does.
            if (_readSemaphoreSignal == null ||
                _writeSemaphoreSignal == null ||

                _readSignal == null ||
                _writeSignal == null ||

                _startingAddressSignal == null ||
                _quantityOfRegistersSignal == null ||
                _writeValue1Signal == null ||
                _writeValue2Signal == null ||
                _writeValue3Signal == null ||
                _writeValue4Signal == null ||
                _writeValue5Signal == null ||
                _writeValue6Signal == null ||
                _writeValue7Signal == null ||
                _writeValue8Signal == null ||
                _WelderMode == null ||
                _WelderJobNumber == null ||
                _WelderProgramNumber == null ||

                _readStatusSignal == null ||
                _writeStatusSignal == null ||
                _readyNewDataSignal == null ||

                _startingAddressAckSignal == null ||
                _quantityOfRegistersAckSignal == null ||
                _readValue1Signal == null ||
                _readValue2Signal == null ||
                _readValue3Signal == null ||
                _readValue4Signal == null
                )
            {
                return false;
            }

            // Built only after every check passes, in the index order that Read and Write rely on.
            _writeValueSignals = new GroupSignal[8]
				{
					_writeValue1Signal,
					_writeValue2Signal,
					_writeValue3Signal,
					_writeValue4Signal,
					_writeValue5Signal,
					_writeValue6Signal,
					_writeValue7Signal,
					_writeValue8Signal
				};

            _readValueSignals = new GroupSignal[4]
				{
					_readValue1Signal,
					_readValue2Signal,
					_readValue3Signal,
					_readValue4Signal
				};

            return true;
        }

        /// <summary>
        /// Each signal is disposed and set to null only if present, so this can run on a partly
        /// built set and can run more than once.
        /// </summary>
        private void DisposeSignals()
        {
            if (_readSemaphoreSignal != null)
            {
                _readSemaphoreSignal.Dispose();

                _readSemaphoreSignal = null;
            }

            if (_writeSemaphoreSignal != null)
            {
                _writeSemaphoreSignal.Dispose();

                _writeSemaphoreSignal = null;
            }

            if (_readSignal != null)
            {
                _readSignal.Dispose();

                _readSignal = null;
            }

            if (_writeSignal != null)
            {
                _writeSignal.Dispose();

                _writeSignal = null;
            }

            if (_startingAddressSignal != null)
            {
                _startingAddressSignal.Dispose();

                _startingAddressSignal = null;
            }

            if (_quantityOfRegistersSignal != null)
            {
                _quantityOfRegistersSignal.Dispose();

                _quantityOfRegistersSignal = null;
            }

            if (_writeValue1Signal != null)
            {
                _writeValue1Signal.Dispose();

                _writeValue1Signal = null;
            }

            if (_writeValue2Signal != null)
            {
                _writeValue2Signal.Dispose();

                _writeValue2Signal = null;
            }

            if (_writeValue3Signal != null)
            {
                _writeValue3Signal.Dispose();

                _writeValue3Signal = null;
            }

            if (_writeValue4Signal != null)
            {
                _writeValue4Signal.Dispose();

                _writeValue4Signal = null;
            }

            if (_writeValue5Signal != null)
            {
                _writeValue5Signal.Dispose();

                _writeValue5Signal = null;
            }

            if (_writeValue6Signal != null)
            {
                _writeValue6Signal.Dispose();

                _writeValue6Signal = null;
            }

            if (_writeValue7Signal != null)
            {
                _writeValue7Signal.Dispose();

                _writeValue7Signal = null;
            }

            if (_writeValue8Signal != null)
            {
                _writeValue8Signal.Dispose();

                _writeValue8Signal = null;
            }

            if (_readStatusSignal != null)
            {
                // Detaching is wrapped in try so that a failed removal still lets the signal be
                // disposed.
                try
                {
                    _readStatusSignal.Changed -= new SignalChangedEventHandler(_readStatusSignal_Changed);
                }
                catch { }

                _readStatusSignal.Dispose();

                _readStatusSignal = null;
            }

            if (_writeStatusSignal != null)
            {
                try
                {
                    _writeStatusSignal.Changed -= new SignalChangedEventHandler(_writeStatusSignalWaitSet_Changed);
                }
                catch { }

                _writeStatusSignal.Dispose();

                _writeStatusSignal = null;
            }

            if (_readyNewDataSignal != null)
            {
                try
                {
                    _readyNewDataSignal.Changed -= new SignalChangedEventHandler(_readyNewDataSignalWaitSet_Changed);
                }
                catch { }

                _readyNewDataSignal.Dispose();

                _readyNewDataSignal = null;
            }

            if (_startingAddressAckSignal != null)
            {
                _startingAddressAckSignal.Dispose();

                _startingAddressAckSignal = null;
            }

            if (_quantityOfRegistersAckSignal != null)
            {
                _quantityOfRegistersAckSignal.Dispose();

                _quantityOfRegistersAckSignal = null;
            }

            if (_readValue1Signal != null)
            {
                _readValue1Signal.Dispose();

                _readValue1Signal = null;
            }

            if (_readValue2Signal != null)
            {
                _readValue2Signal.Dispose();

                _readValue2Signal = null;
            }

            if (_readValue3Signal != null)
            {
                _readValue3Signal.Dispose();

                _readValue3Signal = null;
            }

            if (_readValue4Signal != null)
            {
                _readValue4Signal.Dispose();

                _readValue4Signal = null;
            }


            if (_WelderMode != null)
            {
                _WelderMode.Dispose();

                _WelderMode = null;
            }

            if (_WelderProgramNumber != null)
            {
                _WelderProgramNumber.Dispose();

                _WelderProgramNumber = null;
            }

            if (_WelderJobNumber != null)
            {
                _WelderJobNumber.Dispose();

                _WelderJobNumber = null;
            }

        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from running Dispose(false) after a full
        /// dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// From the finalizer the signals, the helper and the wait handles may be finalized
        /// already, so only Dispose releases them. The _disposed flag makes repeated calls
        /// harmless.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    this.DisposeSignals();

                    // The events are closed after DisposeSignals has detached the Changed
                    // handlers, so no callback can set a closed event.
                    _newDataReadyEvent.Close();
                    _newDataReadyResetEvent.Close();
                    _writeEvent.Close();
                    _writeResetEvent.Close();
                    _readEvent.Close();

                    if (_configHelper != null)
                    {
                        _configHelper.Dispose();
                        _configHelper = null;
                    }
                }

                // Runs on both paths, so the finalizer also drops the controller reference.
                if (_controller != null)
                {
                    _controller = null;
                }

                _disposed = true;
            }
        }
    }
}
