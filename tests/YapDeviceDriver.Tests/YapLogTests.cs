/*
 * Checks that the log controller writes one entry per call, as a semicolon-separated line in a
 * file whose path starts with the given prefix.
 */
using System;
using System.Diagnostics;
using System.IO;
using Synenia.YapLog;
using Xunit;

namespace YapDeviceDriver.Tests
{
    public class YapLogTests
    {
        [Fact]
        public void LogZapisujeLinie()
        {
            // A new GUID folder keeps each run's log file apart, and "Test_" is the start of the
            // file name.
            string Prefiks = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Test_");
            YapLogController Log = new YapLogController(Prefiks);

            Log.LogAplikacjaDodaj(EventLogEntryType.Warning, new DateTime(2026, 12, 10, 8, 30, 0), "plik.csv", "192.168.1.5", "Waga1", "Treść");

            Assert.StartsWith(Prefiks, Log.LogPlikSciezkaOdczytaj);
            // Timestamp with milliseconds, entry type, file name, address, device and text, in
            // that order.
            Assert.Equal(new[] { "2026-12-10 08:30:00.000;Warning;plik.csv;192.168.1.5;Waga1;Treść" }, File.ReadAllLines(Log.LogPlikSciezkaOdczytaj));
        }
    }
}
