// Stand-in for Windows Management Instrumentation (System.Management), which Mono does not implement.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// WMIの検索. Win32_ComputerSystemをこのマシンから読み取ります.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        /// <summary>
        /// 検索するクエリを指定して初期化します.
        /// </summary>
        /// <param name="queryString">SELECT * FROM クラス名</param>
        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// クエリを実行します.
        /// </summary>
        /// <returns>検索結果</returns>
        public ManagementObjectCollection Get()
        {
            // Only the query SELECT * FROM Win32_ComputerSystem is accepted: any other class,
            // column list or WHERE clause throws ArgumentException in this stub, whereas
            // System.Management runs any WQL query against WMI.
            var match = Regex.Match(queryString, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success || !match.Groups[1].Value.Equals("Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid class: " + queryString);
            }
            return new ManagementObjectCollection(new[] { new ManagementBaseObject(ComputerSystem()) });
        }

        private static Dictionary<string, object> ComputerSystem()
        {
            var panic = Read("/proc/sys/kernel/panic");
            var cpuinfo = Read("/proc/cpuinfo");
            var memTotal = Regex.Match(Read("/proc/meminfo") ?? "", @"^MemTotal:\s*(\d+) kB", RegexOptions.Multiline);
            var packages = Directory.GetDirectories("/sys/devices/system/cpu", "cpu*")
                .Select(cpu => Read(Path.Combine(cpu, "topology/physical_package_id")))
                .Where(id => id != null).Distinct().Count();
            var architecture = RuntimeInformation.OSArchitecture;
            // Domain, Workgroup, DomainRole, PartOfDomain, PCSystemType, PCSystemTypeEx,
            // WakeUpType and BootupState are fixed here, and the dictionary holds only these keys,
            // whereas WMI reports the machine's own values and many more properties.
            return new Dictionary<string, object>
            {
                ["AutomaticResetCapability"] = panic == null ? null : (object)(panic != "0"),
                ["BootupState"] = null,
                ["Caption"] = System.Environment.MachineName,
                ["CurrentTimeZone"] = (short)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes,
                ["DNSHostName"] = Dns.GetHostName(),
                ["Domain"] = "WORKGROUP",
                ["DomainRole"] = (ushort)0,
                ["HypervisorPresent"] = cpuinfo == null ? null : (object)Regex.IsMatch(cpuinfo, @"^flags\s*:.*\bhypervisor\b", RegexOptions.Multiline),
                ["Manufacturer"] = Read("/sys/class/dmi/id/sys_vendor"),
                ["Model"] = Read("/sys/class/dmi/id/product_name"),
                ["Name"] = System.Environment.MachineName,
                ["NumberOfLogicalProcessors"] = (uint)System.Environment.ProcessorCount,
                ["NumberOfProcessors"] = (uint)Math.Max(1, packages),
                ["PartOfDomain"] = false,
                ["PCSystemType"] = (ushort)0,
                ["PCSystemTypeEx"] = (ushort)0,
                ["SystemSKUNumber"] = Read("/sys/class/dmi/id/product_sku"),
                ["SystemType"] = architecture == Architecture.X64 ? "x64-based PC" : architecture == Architecture.Arm64 ? "ARM64-based PC" : "X86-based PC",
                ["TotalPhysicalMemory"] = memTotal.Success ? (object)(ulong.Parse(memTotal.Groups[1].Value) * 1024) : null,
                ["UserName"] = System.Environment.UserDomainName + "\\" + System.Environment.UserName,
                ["WakeUpType"] = (ushort)2,
                ["Workgroup"] = "WORKGROUP",
            };
        }

        /// <summary>
        /// 検索を破棄します. このマシンから読み取るだけなので、解放するものはありません.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// ファイルの内容を読み取ります. 読めない場合はnullを返却します.
        /// </summary>
        private static string Read(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
