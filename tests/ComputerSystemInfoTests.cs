/*
 * Tests that ComputerSystemInfo gets this machine's name, logical processor count and memory from
 * the Win32_ComputerSystem query, and that its default text lists Name but not WakeUpType. Also
 * tests that a WMIDictionaryBase subclass still fills the properties that come after one the query
 * result lacks.
 */
using MitaBex.Environment;
using System.Management;
using Xunit;

namespace MitaBex.Tests
{
    /// <summary>
    /// ComputerSystemInfoのテスト.
    /// </summary>
    public class ComputerSystemInfoTests
    {
        /// <summary>
        /// Caption is declared after NotInWin32ComputerSystem, so its assertion shows that copying
        /// goes on past a property the result lacks, which the stub indexer answers with
        /// KeyNotFoundException.
        /// </summary>
        private class PartlyKnown : WMIDictionaryBase
        {
            public string Name { get; set; }

            public string NotInWin32ComputerSystem { get; set; }

            public string Caption { get; set; }

            public PartlyKnown()
            {
                CreateProperties(new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem").Get());
            }
        }

        [Fact]
        public void ReadsThisComputer()
        {
            var info = new ComputerSystemInfo();
            Assert.Equal(System.Environment.MachineName, info.Name);
            Assert.Equal((uint)System.Environment.ProcessorCount, info.NumberOfLogicalProcessors);
            Assert.True(info.TotalPhysicalMemory > 0);
            var text = info.ToInfomation();
            Assert.Contains("Name: " + System.Environment.MachineName + System.Environment.NewLine, text);
            Assert.DoesNotContain("WakeUpType", text);
        }

        [Fact]
        public void PropertyMissingFromTheClassLeavesTheRestCopied()
        {
            var partly = new PartlyKnown();
            Assert.Equal(System.Environment.MachineName, partly.Name);
            Assert.Null(partly.NotInWin32ComputerSystem);
            Assert.Equal(System.Environment.MachineName, partly.Caption);
        }
    }
}
