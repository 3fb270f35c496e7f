using UnityEngine;
using Xunit;


public class SmallPartsTests
{
	[Fact]
	public void BezierGivesItsEndsAndEvenlySpacedPointsOnAStraightCurve()
	{
		LTBezier curve = new LTBezier(new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(3, 2, 0), new Vector3(4, 0, 0), 0.05f);
		Assert.Equal(new Vector3(0, 0, 0), curve.point(0f));
		Assert.True((curve.point(1f) - new Vector3(4, 0, 0)).magnitude < 1e-3f);

		// Control points bunched towards one end: the parameter runs unevenly along the line, the
		// points do not.
		LTBezier line = new LTBezier(new Vector3(0, 0, 0), new Vector3(0.5f, 0, 0), new Vector3(1, 0, 0), new Vector3(10, 0, 0), 0.01f);
		for (int i = 1; i < 10; i++)
		{
			Assert.InRange(line.point(i / 10f).x, i - 0.05f, i + 0.05f);
		}
	}
}
