using System;
using System.Drawing;
using PB;
using Xunit;

public class LayoutTests
{
	static readonly PBSize Sheet = new PBSize(1092, 787);
	static readonly PBSize Gap = new PBSize(2, 2);

	static string Summary(PBResults r)
	{
		return r.BoxShapeLAW.HNumber + "*" + r.BoxShapeLAW.VNumber
			+ " " + r.BoxShapeCount.HBoxN + "/" + r.BoxShapeCount.HBoxN2 + " " + r.BoxShapeCount.VBoxN + "/" + r.BoxShapeCount.VBoxN2
			+ " " + r.BoxShapeCount.BoxCount + " " + r.PaperLeft.HLeft + "*" + r.PaperLeft.VLeft + " " + r.UniteLAW.HNumber + "*" + r.UniteLAW.VNumber;
	}

	// Blank, counts across/second and down/second, total, leftovers and laid-out size, each
	// worked out by hand from the style's formulas on a 1092*787 sheet with 2 mm gaps.
	[Theory]
	[InlineData(BoxSort.Plane, 200, 100, 0, 0, 0, 0, 0, "200*100 5/0 7/0 35 84*75 1008*712")]
	[InlineData(BoxSort.Ellipse, 200, 100, 0, 0, 0, 0, 0, "200*100 5/4 8/0 36 84*71 1008*716")]
	[InlineData(BoxSort.EllipsePlane, 200, 100, 0, 0, 0, 0, 0, "200*100 5/0 7/0 35 84*75 1008*712")]
	[InlineData(BoxSort.ShuangGai, 200, 100, 150, 15, 20, 15, 0, "615*390 1/0 2/0 2 477*125 615*662")]
	[InlineData(BoxSort.JiaoCha, 200, 100, 150, 15, 20, 15, 10, "615*280 1/0 3/0 3 477*65 615*722")]
	[InlineData(BoxSort.YaoHe, 200, 100, 150, 15, 20, 15, 0, "515*540 2/0 1/0 2 60*247 1032*540")]
	[InlineData(BoxSort.DingZi, 100, 50, 40, 10, 15, 10, 0, "210*190 6/0 3/4 21 99*21 993*766")]
	[InlineData(BoxSort.DingZiPlane, 100, 50, 40, 10, 15, 10, 0, "210*190 5/0 4/0 20 34*21 1058*766")]
	[InlineData(BoxSort.KaiGai, 100, 50, 40, 0, 15, 10, 0, "200*195 6/0 3/3 18 134*3 958*784")]
	[InlineData(BoxSort.KaiGaiPlane, 100, 50, 40, 0, 15, 10, 0, "200*195 5/0 4/0 20 84*1 1008*786")]
	[InlineData(BoxSort.KaiGaiS, 100, 50, 40, 0, 0, 10, 0, "200*220 5/0 3/0 15 84*123 1008*664")]
	[InlineData(BoxSort.TiHe, 100, 50, 40, 10, 15, 0, 8, "310*88 3/0 8/0 24 158*69 934*718")]
	[InlineData(BoxSort.ShiZi, 100, 50, 40, 0, 15, 0, 0, "280*210 3/3 5/0 15 107*49 985*738")]
	[InlineData(BoxSort.ShiZiPlane, 100, 50, 40, 0, 15, 0, 0, "280*210 3/0 3/0 9 248*153 844*634")]
	public void PaintMultiLaysEachStyleOnASheet(BoxSort sort, int l, int w, int h, int binding, int insert, int inner, int bottom, string expected)
	{
		CPB cpb = new CPB();
		Bitmap bitmap = new Bitmap(Sheet.HNumber, Sheet.VNumber);
		cpb.Canvas = Graphics.FromImage(bitmap);
		PBResults r = cpb.paintMulti(sort, new BoxLWH(l, w, h), new BoxBII(binding, insert, inner, bottom), Sheet, Gap, true);
		Assert.Equal(expected, Summary(r));
		Assert.Equal(sort, r.BoxSort);
		Assert.Equal(Sheet, r.PaperSize);
	}

	// The count on the turned sheet, for the hint, leaves the sheet as it was for the next call.
	[Theory]
	[InlineData(typeof(Plane))]
	[InlineData(typeof(BoxEllipse))]
	[InlineData(typeof(BoxEllipsePlane))]
	[InlineData(typeof(BoxShuangGai))]
	[InlineData(typeof(BoxJiaoCha))]
	[InlineData(typeof(BoxYaoHe))]
	[InlineData(typeof(BoxDingZi))]
	[InlineData(typeof(BoxDingZiPlane))]
	[InlineData(typeof(BoxKaiGai))]
	[InlineData(typeof(BoxKaiGaiPlane))]
	[InlineData(typeof(BoxKaiGaiS))]
	[InlineData(typeof(BoxTiHe))]
	[InlineData(typeof(BoxShiZi))]
	[InlineData(typeof(BoxShiZiPlane))]
	public void ResultsLeaveTheSheetAsItWas(Type style)
	{
		BoxShape shape = (BoxShape)Activator.CreateInstance(style);
		shape.setValues(new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15, 10), Sheet, Gap);
		Func<PBResults> results = (Func<PBResults>)Delegate.CreateDelegate(typeof(Func<PBResults>), shape, "results");
		string first = Summary(results());
		Assert.Equal(first, Summary(results()));
		Assert.Equal(Sheet, shape.Paper);
	}

	[Fact]
	public void PaintMultiDPGivesTheSheetAFixedCountNeeds()
	{
		// Two pitches of 617 less one gap across; two rows of 272 plus the last blank's 118
		// overhang less one gap down.
		PBResults r = new CPB().paintMultiDP(BoxSort.ShuangGai, new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15), Gap, new PBCount(2, 2), false);
		Assert.Equal(new PBSize(1232, 660), r.PaperSize);
		Assert.Equal(4, r.BoxShapeCount.BoxCount);
		Assert.Equal(new PBLeft(0, 0), r.PaperLeft);
		// Staggered rows: the last one reaches a whole blank below its pitch, with no gap after it.
		Assert.Equal(new PBSize(503, 188), new CPB().paintMultiDP(BoxSort.Ellipse, new BoxLWH(200, 100), new BoxBII(), Gap, new PBCount(2, 2), false).PaperSize);
		Assert.Equal(342, new CPB().paintMultiDP(BoxSort.ShiZi, new BoxLWH(100, 50, 40), new BoxBII(0, 15, 0), Gap, new PBCount(1, 2), false).PaperSize.VNumber);
	}

	[Fact]
	public void PaintSingleGivesTheFlatSizeAndDrawsItsFlaps()
	{
		CPB cpb = new CPB();
		Bitmap bitmap = new Bitmap(640, 300);
		cpb.Canvas = Graphics.FromImage(bitmap);
		PBSize size = cpb.paintSingle(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15, 10), true);
		Assert.Equal(new PBSize(615, 280), size);
		// The insert tongue on top, from x 25 to 225 and y 10 to 30, has rounded free corners.
		Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(25, 10).ToArgb());
		Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(125, 10).ToArgb());
		// The binding, x 10 to 25 and y 130 to 280, narrows to its free left edge.
		Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(10, 131).ToArgb());
		Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 205).ToArgb());
	}

	// Alternating rows or columns: an odd count gives the extra one the first count; with both
	// second counts the grid is plain.
	[Theory]
	[InlineData(3, 0, 3, 2, 8)]
	[InlineData(3, 2, 5, 0, 13)]
	[InlineData(3, 2, 4, 5, 12)]
	public void BoxCountAlternatesRowsAndColumns(int h, int h2, int v, int v2, int count)
	{
		Assert.Equal(count, new PBCount(h, h2, v, v2).BoxCount);
	}

	// 咬口 goes on the shorter side with 修边 (6,16 or 16,6) or alone (0,10 or 10,0); 修边 alone
	// takes 6 each way. Leftovers of a 200*100 blank with 2 mm gaps show the margin.
	[Theory]
	[InlineData(true, true, 1092, 787, 78, 59)]
	[InlineData(true, true, 787, 1092, 167, 68)]
	[InlineData(true, false, 1092, 787, 84, 65)]
	[InlineData(true, false, 787, 1092, 173, 74)]
	[InlineData(false, true, 1092, 787, 78, 69)]
	public void YaoKouAndXiuBianTakeTheirMargin(bool yaoKou, bool xiuBian, int paperH, int paperV, int hLeft, int vLeft)
	{
		CPB cpb = new CPB();
		cpb.IsYaoKou = yaoKou;
		cpb.IsXiuBian = xiuBian;
		PBResults r = cpb.paintMulti(BoxSort.Plane, new BoxLWH(200, 100), new BoxBII(), new PBSize(paperH, paperV), Gap, false);
		Assert.Equal(new PBLeft(hLeft, vLeft), r.PaperLeft);
	}

	[Fact]
	public void HintsTellANearMissAndASameCountBothWays()
	{
		PBResults near = new CPB().paintMulti(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15, 10), new PBSize(1230, 787), Gap, false);
		Assert.Equal(new object[] { "横向 差 2mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。" }, near.PBMessages.ToArray());
		PBResults square = new CPB().paintMulti(BoxSort.Plane, new BoxLWH(100, 100), new BoxBII(), new PBSize(500, 500), new PBSize(0, 0), false);
		Assert.Equal(new object[] { "此结构横竖拼法一致" }, square.PBMessages.ToArray());
	}

	[Fact]
	public void SlipsStayMended()
	{
		// A rectangular 丁字 layout reports its own style.
		Assert.Equal(BoxSort.DingZiPlane, new CPB().paintMulti(BoxSort.DingZiPlane, new BoxLWH(100, 50, 40), new BoxBII(10, 15, 10), Sheet, Gap, false).BoxSort);
		// A fixed even count with 咬口 gets its 10 mm, as the odd count does: one pair of
		// 280+162, or a pair and a row of 280.
		CPB cpb = new CPB();
		cpb.IsYaoKou = true;
		BoxBII bii = new BoxBII(15, 20, 15, 10);
		Assert.Equal(452, cpb.paintMultiDP(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), bii, Gap, new PBCount(1, 2), false).PaperSize.VNumber);
		Assert.Equal(732, cpb.paintMultiDP(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), bii, Gap, new PBCount(1, 3), false).PaperSize.VNumber);
	}
}
