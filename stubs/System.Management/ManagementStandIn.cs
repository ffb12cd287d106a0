// Stand-in for WMI (System.Management), compiled into Updater when it is not built on Windows, where
// Mono's searcher throws NotImplementedException. Only the members DeviceDetector calls are here.
//
// It answers two kinds of query by parsing them:
//   SELECT * FROM <class> [WHERE <property> = '<value>' | WHERE <property> LIKE '<pattern>']
//   ASSOCIATORS OF {<class>.<key>='<value>'} WHERE AssocClass = <class>
// Keywords are in any case; string comparisons ignore case, as WMI's do. In a WQL string "\\" is one
// backslash; in LIKE, '%' is any run of characters and '_' any one character.
//
// Its data is a repository file, read afresh on each query: the path in the environment variable
// WMI_STANDIN_FILE, else wmi-standin.txt in the temp folder; a missing file is an empty repository.
// One object a line: the class name, then Property=Value pairs, all separated by tabs, e.g.
//   Win32_SerialPort<TAB>DeviceID=localhost:5000<TAB>PNPDeviceID=USB\VID_0525&PID_A4A7\1
// An association is an object of its association class whose properties hold references of the form
// <class>.<key>='<value>' (as Antecedent and Dependent); ASSOCIATORS OF returns the objects that the
// association lines of the given class link to the given object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        internal readonly string ClassName;
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string line)
        {
            var fields = line.Split('\t');
            ClassName = fields[0].Trim();
            foreach (var field in fields.Skip(1))
            {
                int eq = field.IndexOf('=');
                if (eq > 0) Properties[field.Substring(0, eq).Trim()] = field.Substring(eq + 1);
            }
        }

        public object this[string propertyName] => Properties.TryGetValue(propertyName, out var value) ? value : null;
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects) => this.objects = objects;

        public int Count => objects.Count;

        public IEnumerator GetEnumerator() => objects.GetEnumerator();

        /// <summary>Holds nothing to release; disposable as WMI's collection is.</summary>
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Select = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)(\s*=\s*|\s+LIKE\s+)'((?:[^'\\]|\\.)*)')?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Associators = new Regex(
            @"^\s*ASSOCIATORS\s+OF\s+\{\s*(\w+)\.(\w+)\s*=\s*'([^']*)'\s*\}\s+WHERE\s+AssocClass\s*=\s*(\w+)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Reference = new Regex(@"^\s*(\w+)\.(\w+)\s*=\s*'([^']*)'\s*$");

        private readonly string query;

        public ManagementObjectSearcher(string queryString) => query = queryString;

        /// <summary>Holds nothing to release; disposable as WMI's searcher is.</summary>
        public void Dispose() { }

        public ManagementObjectCollection Get()
        {
            var repository = Load();
            Match m = Select.Match(query);
            if (m.Success)
            {
                var found = repository.Where(o => Same(o.ClassName, m.Groups[1].Value));
                if (m.Groups[2].Success)
                {
                    string value = m.Groups[4].Value.Replace("\\\\", "\\");
                    Func<string, bool> test = m.Groups[3].Value.Trim() == "="
                        ? (Func<string, bool>)(v => Same(v, value))
                        : new Regex("^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$",
                            RegexOptions.IgnoreCase | RegexOptions.Singleline).IsMatch;
                    found = found.Where(o => o[m.Groups[2].Value] is string v && test(v));
                }
                return new ManagementObjectCollection(found.ToList());
            }
            m = Associators.Match(query);
            if (m.Success)
            {
                var linked = new List<ManagementObject>();
                foreach (var assoc in repository.Where(o => Same(o.ClassName, m.Groups[4].Value)))
                {
                    var refs = assoc.Properties.Values.Select(v => Reference.Match(v)).Where(r => r.Success).ToList();
                    if (!refs.Any(r => IsReferenceTo(r, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)))
                        continue;
                    foreach (var r in refs.Where(r => !IsReferenceTo(r, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)))
                        linked.AddRange(repository.Where(o => Same(o.ClassName, r.Groups[1].Value) && Same(o[r.Groups[2].Value] as string, r.Groups[3].Value)));
                }
                return new ManagementObjectCollection(linked);
            }
            throw new NotSupportedException("The WMI stand-in cannot answer the query: " + query);
        }

        private static bool IsReferenceTo(Match reference, string className, string key, string value) =>
            Same(reference.Groups[1].Value, className) && Same(reference.Groups[2].Value, key) && Same(reference.Groups[3].Value, value);

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static List<ManagementObject> Load()
        {
            string path = Environment.GetEnvironmentVariable("WMI_STANDIN_FILE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetTempPath(), "wmi-standin.txt");
            if (!File.Exists(path))
                return new List<ManagementObject>();
            try
            {
                return File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(l => new ManagementObject(l)).ToList();
            }
            catch (FileNotFoundException)
            {
                // The file went between the check and the read (a writer replacing it): still a missing file.
                return new List<ManagementObject>();
            }
        }
    }
}
