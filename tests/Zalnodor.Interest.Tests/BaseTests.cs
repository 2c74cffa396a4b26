/*
 * Writes a small object to an XML file with XMLObjectSerializer and reads it back, checking that a
 * string and an int property survive the round trip.
 */
using System.IO;
using Xunit;
using Zalnodor.Interest.Base.Helpers;

namespace Zalnodor.Interest.Tests
{
    public class Sample { public string Name { get; set; } public int Count { get; set; } }

    public class BaseTests
    {
        [Fact]
        public void XmlObjectSerializerWritesAndReadsBack()
        {
            var path = Path.GetTempFileName();
            XMLObjectSerializer<Sample>.XmlSerialize(path, new Sample { Name = "Kamata", Count = 3 });
            var back = XMLObjectSerializer<Sample>.XmlDeserialize(path);
            Assert.Equal("Kamata", back.Name);
            Assert.Equal(3, back.Count);
        }
    }
}
