// Stands in for the integrated welding power source on the robot controller's I/O unit: 16-bit registers behind the view's read/write handshake.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;

namespace PendantStubs
{
    /// <summary>
    /// A power source per I/O unit with VendorId "90" (the controller stand-in calls Attach). Its 16-bit registers sit
    /// at the addresses of Torvavel_EIP/Info/TorvavelTags.xml (in INTERNAL, else beside this assembly or the application).
    /// - Read request (DO 168) high: acks (GI 176-191, 192-207) echo start and quantity, read values (GI 208-271) take
    ///   registers[start ..], then read status (DI 168) and ready-new-data (DI 170) go high; low: both go low.
    /// - Write request (DO 169) high: registers[start ..] take the write values (GO 208-335), effects run, write status
    ///   (DI 169) goes high; low: it goes low.
    /// - MATLIST_SIZE reads [size, 1], MATLIST_PTR is a byte pointer, MATLIST_DATA0..3 the 8 bytes from it (low byte first).
    /// - Command words LOADJOB, CREATEJOB, STOREJOB, DELETEJOB do the command written to them (1 load, 2 create, 3 store,
    ///   4 delete) on slot JOBNUMBER (0..99). Load: job registers (HOST_TAG_JOB_MIG_*), name words and PSMODE take the
    ///   slot's; an empty slot gives new-job defaults and 127, a number above 99 gives 255. Create: a chosen program puts
    ///   its line in the job registers, then as store. Store: the slot takes them, typed by its characteristic line.
    /// - A program is chosen when the program output (GO 24-30) names one of the material list and the mode output
    ///   (GO 2-4,6-7) is not Job (2). FEEDERMIN/MAX: its range, else program 0's. ENABLE_SYNCALC written 1: MIG_UPMM,
    ///   MIG_IPMM from MIG_VDCOMMAND by its rule, else by the job registers' program's, else program 0's.
    /// Data files beside this assembly: powersource-matlist.txt, the material list text served byte for byte;
    /// powersource-jobs.txt, each program's wire feed range and voltage/current rule, and the jobs at start.
    /// </summary>
    public class PowerSource
    {
        private class Line { public int Program, Number, Type; }
        private class Program { public double Min, Max, V0, Vk, A0, Ak; }
        private class Slot { public int Type; public ushort[] Values, Name; }

        private const int Slots = 100, NotProgrammed = 127, Invalid = 255, JobMode = 2;
        private static readonly Dictionary<string, PowerSource> Units = new Dictionary<string, PowerSource>(StringComparer.OrdinalIgnoreCase);

        private readonly object _gate = new object();
        private readonly ushort[] _reg = new ushort[65536];
        private readonly Dictionary<string, int> _address = new Dictionary<string, int>();
        private readonly Dictionary<string, double> _factor = new Dictionary<string, double>();
        private readonly List<int> _jobAddresses = new List<int>();
        private readonly int[] _nameAddresses = new int[7];
        private readonly int[] _commandAddresses = new int[5]; // JOBNUMBER, then LOADJOB, CREATEJOB, STOREJOB, DELETEJOB
        private readonly Slot[] _slots = new Slot[Slots];
        private readonly List<Line> _lines = new List<Line>();
        private readonly Dictionary<int, Program> _programs = new Dictionary<int, Program>();
        private byte[] _matlist;

        private DigitalSignal _readRequest, _writeRequest, _readStatus, _writeStatus, _readyNewData;
        private GroupSignal _start, _quantity, _mode, _program, _startAck, _quantityAck;
        private readonly GroupSignal[] _writeValues = new GroupSignal[8];
        private readonly GroupSignal[] _readValues = new GroupSignal[4];

        /// <summary>Test knob: what FRONTPANELTYPE reads (1 Normal, 4 RCU5000i, 255 Other ...).</summary>
        public int PanelType = 1;

        /// <summary>The power source attached to the unit, or null.</summary>
        public static PowerSource Of(string unitName)
        {
            lock (Units)
            {
                PowerSource ps;
                return Units.TryGetValue(unitName ?? "", out ps) ? ps : null;
            }
        }

        /// <summary>Called by the controller stand-in for each power-source unit. A failure is reported on stderr and leaves the unit silent.</summary>
        public static void Attach(Controller controller, string unitName)
        {
            try
            {
                PowerSource ps = new PowerSource(controller, unitName);
                lock (Units) Units[unitName] = ps;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Power source stand-in on " + unitName + ": " + ex.Message);
            }
        }

        /// <summary>Test knob: the scaled value of the register of a tag (register value times the tag's factor).</summary>
        public double Read(string constantName)
        {
            lock (_gate)
            {
                Refresh();
                return Get(constantName);
            }
        }

        private PowerSource(Controller controller, string unitName)
        {
            LoadTags(controller);
            LoadData();
            FindSignals(controller, unitName);
            _readRequest.Changed += OnReadRequest;
            _writeRequest.Changed += OnWriteRequest;
        }

        private void OnReadRequest(object sender, SignalChangedEventArgs e)
        {
            if (e.NewSignalState.Value == 0)
            {
                _readStatus.Reset();
                _readyNewData.Reset();
                return;
            }
            uint start = _start.GroupValue, quantity = _quantity.GroupValue;
            uint[] values = new uint[_readValues.Length];
            lock (_gate)
            {
                Refresh();
                for (int i = 0; i < values.Length && i < quantity; i++)
                    values[i] = _reg[(start + i) & 0xFFFF];
            }
            _startAck.GroupValue = start;
            _quantityAck.GroupValue = quantity;
            for (int i = 0; i < values.Length; i++)
                _readValues[i].GroupValue = values[i];
            _readStatus.Set();
            _readyNewData.Set();
        }

        private void OnWriteRequest(object sender, SignalChangedEventArgs e)
        {
            if (e.NewSignalState.Value == 0)
            {
                _writeStatus.Reset();
                return;
            }
            uint start = _start.GroupValue;
            int count = (int)Math.Min(_quantity.GroupValue, (uint)_writeValues.Length);
            uint[] values = new uint[count];
            for (int i = 0; i < count; i++)
                values[i] = _writeValues[i].GroupValue;
            lock (_gate)
            {
                for (int i = 0; i < count; i++)
                    _reg[(start + i) & 0xFFFF] = (ushort)values[i];
                for (int i = 0; i < count; i++)
                {
                    int address = (int)((start + i) & 0xFFFF);
                    int command = Array.IndexOf(_commandAddresses, address) > 0 ? _reg[address] : 0;
                    if (address == _address["HOST_TAG_ENABLE_SYNCALC"] && _reg[address] == 1)
                        SynCalc();
                    else if (command >= 1 && command <= 4)
                        Command(command, _reg[_commandAddresses[0]]);
                }
            }
            _writeStatus.Set();
        }

        // --- registers (callers hold _gate)

        private double Get(string name)
        {
            int raw = _reg[_address[name]];
            return (raw > 0x7FFF ? raw - 0x10000 : raw) * _factor[name];
        }

        private void Put(string name, double value)
        {
            _reg[_address[name]] = (ushort)((int)Math.Round(value / _factor[name], MidpointRounding.AwayFromZero) & 0xFFFF);
        }

        // Registers computed at read time.
        private void Refresh()
        {
            Put("HOST_TAG_FRONTPANELTYPE", PanelType);
            Program range = ProgramOf(Chosen());
            Put("HOST_TAG_FEEDERMIN", range.Min);
            Put("HOST_TAG_FEEDERMAX", range.Max);
            int size = _address["HOST_TAG_MATLIST_SIZE"];
            _reg[size] = (ushort)_matlist.Length;
            _reg[size + 1] = 1;
            int pointer = _reg[_address["HOST_TAG_MATLIST_PTR"]];
            for (int i = 0; i < 4; i++)
                _reg[_address["HOST_TAG_MATLIST_DATA0"] + i] = (ushort)(Byte(pointer + 2 * i) | Byte(pointer + 2 * i + 1) << 8);
        }

        private int Byte(int index)
        {
            return index < _matlist.Length ? _matlist[index] : 0;
        }

        private void SynCalc()
        {
            Program p = ProgramOf(Chosen() ?? JobLine());
            double wireFeed = Get("HOST_TAG_MIG_VDCOMMAND");
            Put("HOST_TAG_MIG_UPMM", p.V0 + p.Vk * wireFeed);
            Put("HOST_TAG_MIG_IPMM", p.A0 + p.Ak * wireFeed);
        }

        // --- job slots

        private void Command(int command, int job)
        {
            bool valid = job >= 0 && job < Slots;
            if (command == 1 && !valid)
                Put("HOST_TAG_JOB_COMMON_PSMODE", Invalid);
            if (!valid) return;
            if (command == 1)
                Load(job);
            else if (command == 2 || command == 3)
            {
                Line chosen = Chosen();
                if (command == 2 && chosen != null)
                    PutLine(chosen.Number);
                Store(job);
            }
            else
            {
                _slots[job] = null;
                Put("HOST_TAG_JOB_COMMON_PSMODE", NotProgrammed);
            }
        }

        private void Load(int job)
        {
            Slot slot = _slots[job];
            if (slot == null)
            {
                Line line = Chosen() ?? (_lines.Count > 0 ? _lines[0] : new Line());
                Program p = ProgramOf(line);
                FillJob(line, (p.Min + p.Max) / 2, 0, 0);
                PutName("");
                Put("HOST_TAG_JOB_COMMON_PSMODE", NotProgrammed);
                return;
            }
            for (int i = 0; i < _jobAddresses.Count; i++)
                _reg[_jobAddresses[i]] = slot.Values[i];
            for (int i = 0; i < _nameAddresses.Length; i++)
                _reg[_nameAddresses[i]] = slot.Name[i];
            Put("HOST_TAG_JOB_COMMON_PSMODE", slot.Type);
        }

        private void Store(int job)
        {
            Slot slot = new Slot { Values = new ushort[_jobAddresses.Count], Name = new ushort[_nameAddresses.Length] };
            for (int i = 0; i < slot.Values.Length; i++)
                slot.Values[i] = _reg[_jobAddresses[i]];
            for (int i = 0; i < slot.Name.Length; i++)
                slot.Name[i] = _reg[_nameAddresses[i]];
            Line line = JobLine();
            int mode = (int)Get("HOST_TAG_JOB_COMMON_PSMODE");
            slot.Type = line != null ? line.Type : mode >= 0 && mode <= 7 ? mode : 0;
            _slots[job] = slot;
            Put("HOST_TAG_JOB_COMMON_PSMODE", slot.Type);
        }

        // A job on a line: wire feed, corrections, the program's voltage and current, the rest 0.
        private void FillJob(Line line, double wireFeed, double arcLength, double dynamic)
        {
            foreach (int address in _jobAddresses)
                _reg[address] = 0;
            PutLine(line.Number);
            Put("HOST_TAG_JOB_MIG_VDCOMMAND", wireFeed);
            Put("HOST_TAG_JOB_MIG_ARCLENGTHCORR", arcLength);
            Put("HOST_TAG_JOB_MIG_DYNPULSCORR", dynamic);
            Program p = ProgramOf(line);
            Put("HOST_TAG_JOB_MIG_UPMM", p.V0 + p.Vk * wireFeed);
            Put("HOST_TAG_JOB_MIG_IPMM", p.A0 + p.Ak * wireFeed);
        }

        private void PutLine(int number)
        {
            _reg[_address["HOST_TAG_JOB_MIG_CHARACTERISTIC_HIGH"]] = (ushort)(number >> 16);
            _reg[_address["HOST_TAG_JOB_MIG_CHARACTERISTIC_LOW"]] = (ushort)(number & 0xFFFF);
        }

        private void PutName(string name)
        {
            for (int i = 0; i < _nameAddresses.Length; i++)
            {
                int low = 2 * i < name.Length ? name[2 * i] & 0xFF : 0;
                int high = 2 * i + 1 < name.Length ? name[2 * i + 1] & 0xFF : 0;
                _reg[_nameAddresses[i]] = (ushort)(low | high << 8);
            }
        }

        // --- programs

        /// <summary>The characteristic line of the program the mode and program outputs choose, or null.</summary>
        private Line Chosen()
        {
            if (_mode.GroupValue == JobMode) return null;
            int program = (int)_program.GroupValue;
            return _lines.Find(l => l.Program == program);
        }

        // The characteristic line the job registers name.
        private Line JobLine()
        {
            int number = (int)Get("HOST_TAG_JOB_MIG_CHARACTERISTIC_HIGH") * 65536 + (int)Get("HOST_TAG_JOB_MIG_CHARACTERISTIC_LOW");
            return _lines.Find(l => l.Number == number);
        }

        private Program ProgramOf(Line line)
        {
            Program p;
            return line != null && _programs.TryGetValue(line.Program, out p) ? p : _programs[0];
        }

        // --- set-up

        private void LoadTags(Controller controller)
        {
            string relative = Path.Combine("Torvavel_EIP", Path.Combine("Info", "TorvavelTags.xml"));
            string file = FindFile(relative, controller.FileSystem.GetEnvironmentVariableValue("INTERNAL"));
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement tag in doc.GetElementsByTagName("TorvavelTag"))
            {
                string name = tag["ConstantName"].InnerText.Trim();
                _address[name] = int.Parse(tag["Address"].InnerText, CultureInfo.InvariantCulture);
                XmlElement factor = tag["Factor"];
                _factor[name] = factor != null ? Math.Round(double.Parse(factor.InnerText, CultureInfo.InvariantCulture), 3) : 1;
                if (name.StartsWith("HOST_TAG_JOB_MIG_"))
                    _jobAddresses.Add(_address[name]);
            }
            for (int i = 0; i < _nameAddresses.Length; i++)
                _nameAddresses[i] = _address["HOST_TAG_JOB_COMMON_TEXT_P" + (i + 1)];
            string[] commands = { "JOBNUMBER", "LOADJOB", "CREATEJOB", "STOREJOB", "DELETEJOB" };
            for (int i = 0; i < commands.Length; i++)
                _commandAddresses[i] = _address["HOST_TAG_JOB_COMMAND_" + commands[i]];
        }

        private void LoadData()
        {
            string text = File.ReadAllText(FindFile("powersource-matlist.txt", null)).Replace("\r\n", "\n").Replace('\r', '\n');
            if (!text.EndsWith("\n")) text += "\n";
            _matlist = System.Text.Encoding.ASCII.GetBytes(text);
            if (_matlist.Length > 0xFFFF) throw new InvalidDataException("material list longer than 65535 bytes");
            foreach (string row in text.Split('\n'))
            {
                string[] f = row.Split(';');
                if (f.Length == 6)
                    _lines.Add(new Line { Program = int.Parse(f[0]), Number = int.Parse(f[1]), Type = Math.Max(0, "SP...M.C".IndexOf(f[2].Trim()[0])) });
            }
            List<string[]> jobs = new List<string[]>();
            foreach (string row in File.ReadAllLines(FindFile("powersource-jobs.txt", null)))
            {
                string[] f = row.Trim().Split(';');
                if (f[0] == "program" && f.Length == 8)
                    _programs[int.Parse(f[1])] = new Program { Min = Number(f[2]), Max = Number(f[3]), V0 = Number(f[4]), Vk = Number(f[5]), A0 = Number(f[6]), Ak = Number(f[7]) };
                else if (f[0] == "job" && f.Length == 7)
                    jobs.Add(f);
            }
            if (!_programs.ContainsKey(0)) throw new InvalidDataException("powersource-jobs.txt has no program 0");
            foreach (string[] f in jobs)
            {
                Line line = _lines.Find(l => l.Program == int.Parse(f[3])) ?? new Line();
                FillJob(line, Number(f[4]), Number(f[5]), Number(f[6]));
                PutName(f[2]);
                Store(int.Parse(f[1]));
            }
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>The file in the given folder, else beside this assembly, else in the application folder.</summary>
        private static string FindFile(string relative, string folder)
        {
            string assemblyFolder = Path.GetDirectoryName(new Uri(typeof(PowerSource).Assembly.CodeBase).LocalPath);
            foreach (string f in new[] { folder, assemblyFolder, AppDomain.CurrentDomain.BaseDirectory })
                if (!string.IsNullOrEmpty(f) && File.Exists(Path.Combine(f, relative)))
                    return Path.Combine(f, relative);
            throw new FileNotFoundException("no " + relative);
        }

        /// <summary>The unit's signals by kind, direction and DeviceMap, e.g. "DO 168", "GO 2-4,6-7".</summary>
        private void FindSignals(Controller controller, string unitName)
        {
            Dictionary<string, Signal> found = new Dictionary<string, Signal>();
            IOFilterTypes[] filters = { IOFilterTypes.Digital | IOFilterTypes.Input, IOFilterTypes.Digital | IOFilterTypes.Output,
                IOFilterTypes.Group | IOFilterTypes.Input, IOFilterTypes.Group | IOFilterTypes.Output };
            foreach (IOFilterTypes filter in filters)
            {
                string kind = ((filter & IOFilterTypes.Digital) != 0 ? "D" : "G") + ((filter & IOFilterTypes.Input) != 0 ? "I " : "O ");
                foreach (Signal s in controller.IOSystem.GetSignals(filter))
                {
                    string device = controller.Configuration.Read("EIO", "EIO_SIGNAL", s.Name, "Device");
                    string key = kind + controller.Configuration.Read("EIO", "EIO_SIGNAL", s.Name, "DeviceMap").Replace(" ", "");
                    if (string.Equals(device, unitName, StringComparison.OrdinalIgnoreCase) && !found.ContainsKey(key))
                        found[key] = s;
                    else
                        s.Dispose();
                }
            }
            Func<string, Signal> get = key =>
            {
                Signal s;
                if (!found.TryGetValue(key, out s)) throw new InvalidOperationException("no signal " + key + " on " + unitName);
                return s;
            };
            _readRequest = (DigitalSignal)get("DO 168");
            _writeRequest = (DigitalSignal)get("DO 169");
            _readStatus = (DigitalSignal)get("DI 168");
            _writeStatus = (DigitalSignal)get("DI 169");
            _readyNewData = (DigitalSignal)get("DI 170");
            _start = (GroupSignal)get("GO 176-191");
            _quantity = (GroupSignal)get("GO 192-207");
            _mode = (GroupSignal)get("GO 2-4,6-7");
            _program = (GroupSignal)get("GO 24-30");
            _startAck = (GroupSignal)get("GI 176-191");
            _quantityAck = (GroupSignal)get("GI 192-207");
            for (int i = 0; i < _writeValues.Length; i++)
                _writeValues[i] = (GroupSignal)get("GO " + (208 + 16 * i) + "-" + (223 + 16 * i));
            for (int i = 0; i < _readValues.Length; i++)
                _readValues[i] = (GroupSignal)get("GI " + (208 + 16 * i) + "-" + (223 + 16 * i));
        }
    }
}
