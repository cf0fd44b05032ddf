/*
 * Checks that VersionDetail compares its four fields in order and rejects a comparison with a
 * non-VersionDetail.
 */
using System;
using Renlabex.Omega.Core.General;
using Xunit;

namespace Omega.Tests
{
	public class VersionDetailTests
	{
		static VersionDetail V(int major, int minor, int build, int revision)
		{
			VersionDetail v = new VersionDetail();
			v.major = major; v.minor = minor; v.build = build; v.revision = revision;
			return v;
		}

		[Fact]
		public void VersionsOrderByMajorThenMinorThenBuildThenRevision()
		{
			Assert.True(V(2, 0, 0, 0).CompareTo(V(1, 9, 9, 9)) > 0);
			// Parts compare as numbers, so minor 2 sorts before minor 10.
			Assert.True(V(1, 2, 0, 0).CompareTo(V(1, 10, 0, 0)) < 0);
			Assert.True(V(1, 2, 3, 4).CompareTo(V(1, 2, 3, 5)) < 0);
			Assert.Equal(0, V(1, 2, 3, 4).CompareTo(V(1, 2, 3, 4)));
			Assert.Throws<ArgumentException>(() => V(1, 0, 0, 0).CompareTo("1.0"));
		}
	}
}
