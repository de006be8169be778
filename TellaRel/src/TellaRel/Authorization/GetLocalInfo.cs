/*
 * Reads hardware identifiers for device authorisation: a disk serial, a CPU identifier and the MAC
 * address of the first active adapter. Each public method passes one or more source delegates to
 * Read, which tries them in order and returns the first non-empty value. The Windows sources use
 * WMI; the fallbacks read Linux sysfs and procfs files. Exception messages from sources that
 * failed are joined with ";" into err.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace TellaRel.Authorization
{
    /// <summary>
    /// 本机的硬盘、CPU、网卡识别码（设备授权用）。读取失败时返回空串，err 为原因
    /// </summary>
    public class GetLocalInfo
    {
        /// <summary>
        /// Field names matched against the left side of each "name : value" line in the first
        /// processor block of /proc/cpuinfo. Matching values are joined with "-".
        /// </summary>
        private static readonly string[] CpuKeys = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision", "Serial" };

        /// <summary>
        /// 硬盘序列号：WMI；没有 WMI 时（Mono）取 /sys/block 下磁盘的 serial
        /// </summary>
        public string GetDiskID(out string err)
        {
            return Read(out err, () => Wmi("select SerialNumber from Win32_DiskDrive", "SerialNumber"),
                () => Directory.GetDirectories("/sys/block").SelectMany(d => new[] { Path.Combine(d, "serial"), Path.Combine(d, "device", "serial") })
                    .Where(File.Exists).Select(f => File.ReadAllText(f).Trim()).FirstOrDefault(s => s != ""));
        }

        /// <summary>
        /// CPU 标识：WMI 的 ProcessorId；没有 WMI 时取 /proc/cpuinfo 第一个处理器的厂商、型号各项
        /// </summary>
        public string GetCpuID(out string err)
        {
            return Read(out err, () => Wmi("select ProcessorId from Win32_Processor", "ProcessorId"),
                () => string.Join("-", File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != "").Select(l => l.Split(new[] { ':' }, 2))
                    .Where(p => p.Length == 2 && CpuKeys.Contains(p[0].Trim())).Select(p => p[1].Trim())));
        }

        /// <summary>
        /// 网卡地址：第一块在用的非回环网卡的 MAC，如 00:1A:2B:3C:4D:5E
        /// </summary>
        public string GetNetAdapterInfo(out string err)
        {
            return Read(out err, () => NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => string.Join(":", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")))).FirstOrDefault(s => s != ""));
        }

        private static string Wmi(string query, string property)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                foreach (ManagementObject o in searcher.Get())
                {
                    // Convert.ToString of a null property returns "", so objects lacking the value
                    // are skipped.
                    string value = Convert.ToString(o[property]).Trim();
                    if (value != "")
                    {
                        return value;
                    }
                }
            return "";
        }

        /// <summary>
        /// 依次试各来源，取第一个非空值
        /// </summary>
        private static string Read(out string err, params Func<string>[] sources)
        {
            List<string> errors = new List<string>();
            // For example, on Mono the WMI source throws; its message is recorded and the sysfs
            // source is tried next. If that source returns a serial, err is "" and the earlier
            // message is discarded.
            foreach (Func<string> source in sources)
            {
                try
                {
                    string value = source();
                    if (!string.IsNullOrEmpty(value))
                    {
                        err = "";
                        return value;
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(ex.Message);
                }
            }
            // If both sources return empty without throwing, err is just "未读取到". With one
            // exception it becomes "message;未读取到".
            errors.Add("未读取到");
            err = string.Join(";", errors);
            return "";
        }
    }
}
