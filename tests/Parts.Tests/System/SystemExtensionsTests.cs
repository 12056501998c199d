using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Parts.Tests.System
{
    public class SystemExtensionsTests
    {
        [Fact]
        public void HexStringToBytesReadsPairsAndDropsAnOddTail()
        {
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x10 }, "0AFF10F".HexStringToBytes());
            Assert.Equal("0AFF10", new byte[] { 0x0A, 0xFF, 0x10 }.ToHexString());
        }

        [Fact]
        public void FindObjectsFollowsElementsWildcardsAndAttributes()
        {
            var root = XElement.Parse("<Root><Ports><Port name='A' baud='9600'/><Port name='B' baud='4800'/></Ports><Gps id='7'/></Root>");

            var attribute = root.FindObjects("Root.Gps.ATTRIBUTE_PREFIXid").Items.Single();
            Assert.True(attribute.IsSuccess);
            Assert.Equal("7", attribute.Value);

            var bauds = root.FindObjects("Root.Ports_*.ATTRIBUTE_PREFIXba*").Items.Select(i => i.Value).ToArray();
            Assert.Equal(new[] { "9600", "4800" }, bauds);

            var missing = root.FindObjects("Root.Gps.Sub").Items.Single();
            Assert.False(missing.IsSuccess);
            Assert.Equal("Sub", missing.Exception.NodeName);
            Assert.Equal("Gps", missing.Exception.Element.Name.LocalName);
        }

        [Fact]
        public void WildcardAndKeyFilterFollowTheirDocumentedRules()
        {
            // # stands for zero or one character of any kind, * for any run.
            Assert.True("PortA".Wildcard("Port#"));
            Assert.False("PortAB".Wildcard("Port#"));

            var dict = new global::System.Collections.Hashtable { { "a", 1 }, { "b", 2 }, { "c", 3 } };
            dict.RemoveOutsideKeys(new[] { "a", "c", "d" });
            Assert.Equal(new[] { "a", "c" }, dict.Keys.Cast<string>().OrderBy(k => k).ToArray());
        }
    }
}
