/*
 * Builds hardware identity strings for the processor and the disk. On Windows NT, both methods
 * read the first non-empty property of a WMI class through Wmi. Elsewhere, CPU joins selected
 * /proc/cpuinfo fields of the first processor block. HDD returns the first non-empty serial under
 * /sys/block and falls back to /etc/machine-id.
 */
using System;
using System.IO;
using System.Management;

namespace Synenia.YapTools.Hardware
{
    /// <summary>
    /// Identyfikatory sprzętu: procesor i dysk (Windows: WMI; Linux: /proc/cpuinfo i /sys/block).
    /// </summary>
    public static class YapHardwareKontroler
    {
        /// <summary>
        /// Only cpuinfo lines whose trimmed key matches one of these names exactly add to the
        /// result.
        /// </summary>
        static readonly string[] _CpuPola = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU variant", "CPU part", "CPU revision", "Serial" };

        public static string CPU()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Wmi("Win32_Processor", "ProcessorId");
            }
            string Wynik = "";
            foreach (string Linia in File.ReadAllLines("/proc/cpuinfo"))
            {
                // A blank line ends a processor block. Stopping there once something has been
                // collected reads only the first processor, while leading blank lines are skipped.
                if (Linia.Trim() == "" && Wynik != "")
                {
                    break;
                }
                // Splits at the first colon only, so a value that contains colons stays whole.
                string[] Pole = Linia.Split(new char[] { ':' }, 2);
                if (Pole.Length == 2 && Array.IndexOf(_CpuPola, Pole[0].Trim()) >= 0)
                {
                    // Values are joined without a separator, with every 0x removed and letters
                    // upper-cased. For example, vendor_id GenuineIntel, cpu family 6, model 158
                    // and stepping 10 give GENUINEINTEL615810.
                    Wynik += Pole[1].Trim().Replace("0x", "").ToUpper();
                }
            }
            return Wynik;
        }

        public static string HDD()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Wmi("Win32_DiskDrive", "SerialNumber");
            }
            // GetDirectories does not guarantee an order, so with several devices that have
            // serials, the one returned depends on that order.
            foreach (string Urzadzenie in Directory.GetDirectories("/sys/block"))
            {
                string Plik = Path.Combine(Urzadzenie, "serial");
                if (!File.Exists(Plik))
                {
                    // Falls back to the serial file under the device subfolder when the block
                    // folder has none.
                    Plik = Path.Combine(Urzadzenie, "device", "serial");
                }
                if (File.Exists(Plik) && File.ReadAllText(Plik).Trim() != "")
                {
                    return File.ReadAllText(Plik).Trim().ToUpper();
                }
            }
            // dysk bez numeru seryjnego (maszyna wirtualna): identyfikator instalacji zapisany na dysku
            return File.ReadAllText("/etc/machine-id").Trim().ToUpper();
        }

        static string Wmi(string Klasa, string Pole)
        {
            // Returns the first instance whose property is non-null and not blank, trimmed. When
            // no instance has such a value, it returns an empty string.
            using (ManagementObjectSearcher Szukaj = new ManagementObjectSearcher("SELECT " + Pole + " FROM " + Klasa))
            {
                foreach (ManagementObject Obiekt in Szukaj.Get())
                {
                    object Wartosc = Obiekt[Pole];
                    if (Wartosc != null && Wartosc.ToString().Trim() != "")
                    {
                        return Wartosc.ToString().Trim();
                    }
                }
            }
            return "";
        }
    }
}
