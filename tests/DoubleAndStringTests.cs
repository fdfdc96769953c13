/*
 * Pins down the pure helpers: the tolerance of AlmostEqualTo, the separator CreatePath uses, and
 * that the three cutting helpers give an empty string, not null, when a marker is missing or the
 * span between is empty.
 */
using System.IO;
using Xunit;

namespace IXVEVO.Displays.Utilities.Tests
{
    public class DoubleAndStringTests
    {
        [Fact]
        public void AlmostEqualTo_ComparesWithin1e7()
        {
            Assert.True(1.0.AlmostEqualTo(1.00000005));
            // A gap of 5e-8 passes and 2e-7 fails, so the cutoff lies between them.
            Assert.False(1.0.AlmostEqualTo(1.0000002));
        }

        [Fact]
        public void CreatePath_JoinsWithPlatformSeparator()
        {
            Assert.Equal("a" + Path.DirectorySeparatorChar + "b", StringOperator.CreatePath("a", "b"));
        }

        [Fact]
        public void Cutting_GivesTheSpanAroundMarkers()
        {
            Assert.Equal("ab", "x[ab]y".Between("[", "]"));
            Assert.Equal("key", "key=value".Before("="));
            Assert.Equal("c", "a.b.c".After("."));
        }

        [Fact]
        public void Cutting_GivesEmpty_ForMissingMarkerOrEmptySpan()
        {
            Assert.Equal("", "x[aby".Between("[", "]"));
            Assert.Equal("", "x]a[y".Between("[", "]"));
            Assert.Equal("", "=value".Before("="));
            Assert.Equal("", "a.b.".After("."));
        }
    }
}
