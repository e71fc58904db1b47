/*
 * Finds the MAC address for an IP address. It first pings the address so the system ARP cache
 * holds an entry. It then reads /proc/net/arp where that file exists, or else the output of arp
 * -a, and takes the first MAC-shaped match.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Synenia.YapTools.NET
{
    public interface IYapNetKontroler
    {
        string GetMacAddress(string IPAddress);
    }

    /// <summary>
    /// Adres MAC urządzenia z tablicy ARP systemu (XX-XX-XX-XX-XX-XX), null gdy nie znaleziono.
    /// </summary>
    class YapNetKontroler : IYapNetKontroler
    {
        static readonly Regex _MAC = new Regex("([0-9A-Fa-f]{2}[:-]){5}[0-9A-Fa-f]{2}");

        public string GetMacAddress(string IPAddress)
        {
            try
            {
                // The ping result and any exception are ignored: the ping only fills the ARP
                // cache, and it waits at most one second.
                new Ping().Send(IPAddress, 1000);
            }
            catch (Exception)
            {
            }
            string Tablica = "";
            if (File.Exists("/proc/net/arp"))
            {
                foreach (string Linia in File.ReadAllLines("/proc/net/arp"))
                {
                    // Compares the first column exactly. If several lines match, the last one
                    // wins.
                    if (Linia.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0] == IPAddress)
                    {
                        Tablica = Linia;
                    }
                }
            }
            else
            {
                Process Arp = Process.Start(new ProcessStartInfo("arp", "-a " + IPAddress) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
                Tablica = Arp.StandardOutput.ReadToEnd();
                Arp.WaitForExit();
            }
            Match Wynik = _MAC.Match(Tablica);
            // An all-zero address such as 00:00:00:00:00:00 counts as not found, the same as no
            // match.
            if (!Wynik.Success || Wynik.Value.Replace(":", "").Replace("-", "").Trim('0') == "")
            {
                return null;
            }
            // Colons become dashes and letters are upper-cased; for example, aa:bb:cc:dd:ee:0f
            // gives AA-BB-CC-DD-EE-0F.
            return Wynik.Value.Replace(":", "-").ToUpper();
        }
    }
}
