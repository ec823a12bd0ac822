// Stand-in for the robot controller's configuration database: DOMAIN/TYPE/INSTANCE/ATTRIBUTE values loaded from a plain text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ABB.Robotics.Controllers.ConfigurationDomain
{
    public class ConfigurationDatabase
    {
        private class Instance
        {
            public string Name;
            public Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        // "DOMAIN/TYPE" -> its instances, in file order.
        private readonly Dictionary<string, List<Instance>> _types = new Dictionary<string, List<Instance>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _gate = new object();
        private int _created;

        internal ConfigurationDatabase() { }

        /// <summary>The parts are joined with '/' and split again into DOMAIN, TYPE, INSTANCE, ATTRIBUTE.
        /// "" for an attribute the instance has no value for; throws for a missing type or instance.</summary>
        public string Read(params string[] path)
        {
            string[] p = Split(path);
            lock (_gate)
            {
                Instance instance = Find(p);
                if (p[3].Equals("Name", StringComparison.OrdinalIgnoreCase))
                    return instance.Name;
                string value;
                return instance.Attributes.TryGetValue(p[3], out value) ? value : "";
            }
        }

        /// <summary>Sets an attribute of an existing instance; the attribute "Name" renames the instance.</summary>
        public void Write(string value, string[] path)
        {
            string[] p = Split(path);
            lock (_gate)
            {
                Instance instance = Find(p);
                if (p[3].Equals("Name", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(value) || value.Contains("/"))
                        throw new ArgumentException("Invalid instance name '" + value + "'");
                    Instance other = Lookup(p[0] + "/" + p[1], value);
                    if (other != null && other != instance)
                        throw new InvalidOperationException("Instance " + p[0] + "/" + p[1] + "/" + value + " already exists");
                    instance.Name = value;
                }
                else
                {
                    instance.Attributes[p[3]] = value ?? "";
                }
            }
        }

        /// <summary>Adds an instance with a fresh unique name to an existing type and returns the name.</summary>
        internal string CreateInstance(string domainType)
        {
            lock (_gate)
            {
                List<Instance> list;
                if (!_types.TryGetValue(domainType, out list))
                    throw new KeyNotFoundException("No configuration type " + domainType);
                string name;
                do { name = "NEW_INSTANCE_" + (++_created); } while (Lookup(domainType, name) != null);
                list.Add(new Instance { Name = name });
                return name;
            }
        }

        /// <summary>Names of the instances of a type, in file order; empty when the type is missing.</summary>
        internal List<string> InstanceNames(string domainType)
        {
            lock (_gate)
            {
                List<Instance> list;
                List<string> names = new List<string>();
                if (_types.TryGetValue(domainType, out list))
                    foreach (Instance i in list) names.Add(i.Name);
                return names;
            }
        }

        private static string[] Split(string[] path)
        {
            if (path == null) throw new ArgumentNullException("path");
            string joined = string.Join("/", path);
            string[] p = joined.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length != 4)
                throw new ArgumentException("Configuration path must be DOMAIN/TYPE/INSTANCE/ATTRIBUTE: '" + joined + "'");
            return p;
        }

        private Instance Find(string[] p)
        {
            string type = p[0] + "/" + p[1];
            if (!_types.ContainsKey(type))
                throw new KeyNotFoundException("No configuration type " + type);
            Instance instance = Lookup(type, p[2]);
            if (instance == null)
                throw new KeyNotFoundException("No configuration instance " + type + "/" + p[2]);
            return instance;
        }

        private Instance Lookup(string type, string name)
        {
            List<Instance> list;
            if (_types.TryGetValue(type, out list))
                foreach (Instance i in list)
                    if (i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) return i;
            return null;
        }

        /// <summary>
        /// Loads the plain text format: one line per type or instance, '#' starts a comment line.
        ///   DOMAIN/TYPE                                   declares an (empty) type
        ///   DOMAIN/TYPE/INSTANCE attr=value attr="a b"    an instance with its attributes
        /// </summary>
        internal static ConfigurationDatabase Load(string file)
        {
            ConfigurationDatabase db = new ConfigurationDatabase();
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(file))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                List<string> tokens = Tokenize(line);
                string[] p = tokens[0].Split('/');
                if (p.Length < 2 || p.Length > 3 || Array.IndexOf(p, "") >= 0)
                    throw new FormatException(file + ":" + lineNo + ": expected DOMAIN/TYPE or DOMAIN/TYPE/INSTANCE");
                string type = p[0] + "/" + p[1];
                if (!db._types.ContainsKey(type)) db._types[type] = new List<Instance>();
                if (p.Length == 2)
                {
                    if (tokens.Count > 1) throw new FormatException(file + ":" + lineNo + ": a type line has no attributes");
                    continue;
                }
                Instance instance = db.Lookup(type, p[2]);
                if (instance == null)
                {
                    instance = new Instance { Name = p[2] };
                    db._types[type].Add(instance);
                }
                for (int t = 1; t < tokens.Count; t++)
                {
                    int eq = tokens[t].IndexOf('=');
                    if (eq <= 0) throw new FormatException(file + ":" + lineNo + ": expected attribute=value, got '" + tokens[t] + "'");
                    instance.Attributes[tokens[t].Substring(0, eq)] = tokens[t].Substring(eq + 1);
                }
            }
            return db;
        }

        // Splits at whitespace outside double quotes; the quotes themselves are dropped.
        private static List<string> Tokenize(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) tokens.Add(current.ToString());
                    current.Length = 0;
                    any = false;
                }
                else { current.Append(c); any = true; }
            }
            if (any) tokens.Add(current.ToString());
            return tokens;
        }
    }
}

namespace ABB.Robotics.Dcl
{
    public static class DclBase
    {
        /// <summary>Prefix of the controller's URLs; configuration types follow as ControllerUrl + "/CONFIG/DOMAIN/TYPE".</summary>
        public static string ControllerUrl { get { return "/controller"; } }
    }
}

namespace ABB.Robotics.Dcl.Cfg
{
    public class Cfg : IDisposable
    {
        /// <summary>Creates an instance with a fresh name under the type that follows "/CONFIG/" in parentUri;
        /// newInstanceUrl is parentUri + "/" + that name.</summary>
        public void CreateInstance(string parentUri, out string newInstanceUrl)
        {
            const string marker = "/CONFIG/";
            int at = parentUri == null ? -1 : parentUri.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0) throw new ArgumentException("No /CONFIG/ in '" + parentUri + "'");
            string type = parentUri.Substring(at + marker.Length).Trim('/');
            string name = ABB.Robotics.Controllers.ControllerState.Current.Configuration.CreateInstance(type);
            newInstanceUrl = parentUri.TrimEnd('/') + "/" + name;
        }

        public void Dispose() { }
    }
}
