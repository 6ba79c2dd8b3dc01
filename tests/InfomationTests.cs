/*
 * Checks that rendering a WMIDictionaryBase subclass lists only the properties whose DefaultInfo
 * target matches the requested one, as name-colon-value lines in declaration order, joined by
 * NewLine with none after the last.
 */
using MitaBex.Environment;
using MitaBex.Reflection;
using Xunit;

namespace MitaBex.Tests
{
    /// <summary>
    /// Infomationのテスト.
    /// </summary>
    public class InfomationTests
    {
        private class Sample : WMIDictionaryBase
        {
            [DefaultInfo(InfomationTarget.Details)]
            public string Serial { get; set; } = "S-1";

            [DefaultInfo(InfomationTarget.Infomation)]
            public string Name { get; set; } = "PC";

            public string Hidden { get; set; } = "unmarked";

            /// <summary>
            /// NotTarget keeps this property out even though Infomation is also set, so neither
            /// expected string contains it.
            /// </summary>
            [DefaultInfo(InfomationTarget.NotTarget | InfomationTarget.Infomation)]
            public string Excluded { get; set; } = "not target";

            /// <summary>
            /// A null value still renders, as the name followed by an empty value, giving the
            /// trailing Empty entry.
            /// </summary>
            [DefaultInfo(InfomationTarget.Infomation)]
            public string Empty { get; set; }
        }

        [Fact]
        public void RendersMarkedPropertiesOfTheTargetInOrder()
        {
            var sample = new Sample();
            var nl = System.Environment.NewLine;
            Assert.Equal("Name: PC" + nl + "Empty: ", sample.ToInfomation(InfomationTarget.Infomation));
            Assert.Equal("Serial: S-1" + nl + "Name: PC" + nl + "Empty: ",
                Infomation.ToInfomation(sample, InfomationTarget.Infomation | InfomationTarget.Details));
        }
    }
}
