/*
 * Checks the data layer on fresh copies of the databases made by Databases.Copy at the start of
 * each test, so one test's edits never reach another. It covers PaperData's lists, lookups and
 * size parsing, its add, update, delete, save and cancel cycle with row numbering, and CPB's
 * saving, listing, opening and deleting of layouts.
 */
using System;
using System.Collections;
using System.Data;
using DB;
using PB;
using Xunit;

public class DataTests
{
	[Fact]
	public void PaperDataListsTheStandards()
	{
		Databases.Copy();
		PaperData paperData = new PaperData();
		Assert.Equal(new object[] { "大度", "正度" }, paperData.GetPaperStandardList().ToArray());
		// GetKaiFuList trims its argument, so " 正度 " finds the same rows as "正度".
		ArrayList kaiFu = paperData.GetKaiFuList(" 正度 ");
		Assert.Equal(new[] { 1, 2, 3, 4, 8 }, Array.ConvertAll(kaiFu.ToArray(), Convert.ToInt32));
		Assert.Equal("262 * 1092", paperData.FindDetail("正度", "3")["规格2"]);
		// A 开幅 with no row gives null rather than throwing.
		Assert.Null(paperData.FindDetail("正度", "5"));

		// 开幅 0 to 5 only, each size in both turns: 大度 1, 2, 4 and 正度 1, 2, 3 (two sizes), 4.
		DataTable sizes = paperData.GetAllPaperSize();
		// 大度 has 3 sizes and 正度 has 5; turned both ways they make 6 + 10 = 16 rows.
		Assert.Equal(16, sizes.Rows.Count);
		// Each size comes first as written and then turned, its text split into two numbers.
		Assert.Equal(new object[] { (short)1, "大度", 1, "889 * 1194", 889, 1194 }, sizes.Rows[0].ItemArray);
		Assert.Equal(new object[] { (short)2, "大度", 1, "1194 * 889", 1194, 889 }, sizes.Rows[1].ItemArray);
	}

	[Theory]
	[InlineData("210 * 297", new[] { 210, 297 })]
	[InlineData("210", null)]
	[InlineData("a*b", null)]
	[InlineData("210*", null)]
	[InlineData("1*2*3", null)]
	public void IsPaperSizeReadsTwoWholeNumbers(string text, int[] size)
	{
		// Only two whole numbers around a single '*' are read, with spaces allowed; anything else
		// gives null.
		Assert.Equal(size, PaperData.IsPaperSize(text));
	}

	[Fact]
	public void PaperDataEditsAreSavedOrCancelled()
	{
		Databases.Copy();
		PaperData paperData = new PaperData();
		DataRow newRow = paperData.CreateNewRow();
		newRow["纸张标准"] = "特规";
		newRow["开幅"] = 2;
		newRow["规格1"] = "600 * 900";
		// Add returns the number it gave the new row.
		Assert.Equal(10, paperData.Add(newRow));

		DataRow changed = paperData.CreateNewRow();
		changed.ItemArray = paperData.FindDetail("大度", "8").ItemArray;
		changed["备注"] = "改过";
		Assert.Equal(1, paperData.Update(changed));
		Assert.True(paperData.Del(Convert.ToInt32(paperData.FindDetail("正度", "8")["编号"])));
		// Nothing reaches the database until Save; the fresh PaperData below reads only what was
		// written.
		Assert.True(paperData.Save());

		PaperData saved = new PaperData();
		Assert.Equal("600 * 900", saved.FindDetail("特规", "2")["规格1"]);
		Assert.Equal("改过", saved.FindDetail("大度", "8")["备注"]);
		Assert.Null(saved.FindDetail("正度", "8"));

		DataRow unsaved = saved.CreateNewRow();
		unsaved["纸张标准"] = "特规";
		unsaved["开幅"] = 4;
		saved.Add(unsaved);
		// Cancel drops the unsaved add, so the Save after it writes nothing for that row.
		saved.Cancel();
		Assert.Null(saved.FindDetail("特规", "4"));
		Assert.True(saved.Save());
		Assert.Null(new PaperData().FindDetail("特规", "4"));
	}

	[Fact]
	public void PaperDataNumbersTheFirstRowAndKeepsTheNumberItSaved()
	{
		Databases.Copy();
		PaperData paperData = new PaperData();
		foreach (DataRow row in paperData.PaperDataSet.Tables["PaperStandard"].Select())
			Assert.True(paperData.Del(Convert.ToInt32(row["编号"])));
		// Deleting every row and saving leaves an empty table for the next instance.
		Assert.True(paperData.Save());

		PaperData empty = new PaperData();
		DataRow first = empty.CreateNewRow();
		first["纸张标准"] = "特规";
		first["开幅"] = 2;
		// On an empty table the first row added gets number 1.
		Assert.Equal(1, empty.Add(first));
		Assert.True(empty.Save());
		// Changed again before reloading: the database holds the row under Add's number.
		DataRow changed = empty.CreateNewRow();
		changed.ItemArray = empty.FindDetail("特规", "2").ItemArray;
		changed["备注"] = "改过";
		Assert.Equal(1, empty.Update(changed));
		Assert.True(empty.Save());
		Assert.Equal("改过", new PaperData().FindDetail("特规", "2")["备注"]);
	}

	[Fact]
	public void LayoutsAreSavedListedOpenedAndDeleted()
	{
		Databases.Copy();
		CPB cpb = new CPB();
		// Laid out without drawing, so no Canvas is needed.
		PBResults jiaoCha = cpb.paintMulti(BoxSort.JiaoCha, new BoxLWH(200, 100, 150), new BoxBII(15, 20, 15, 10), new PBSize(1092, 787), new PBSize(2, 2), false);
		jiaoCha.CompanyName = "印刷厂";
		jiaoCha.ProductName = "彩盒";
		jiaoCha.PaperStandard = "正度";
		jiaoCha.Remark = "样品";
		jiaoCha.PBDate = new DateTime(2026, 12, 14, 9, 30, 15);
		cpb.saveToDB(jiaoCha);
		PBResults ellipse = cpb.paintMulti(BoxSort.Ellipse, new BoxLWH(200, 100), new BoxBII(), new PBSize(1092, 787), new PBSize(2, 2), false);
		ellipse.CompanyName = "印刷厂";
		ellipse.ProductName = "圆盒";
		cpb.saveToDB(ellipse);

		ArrayList[] records = cpb.openAllRecords("productName", "");
		// IDs come back as longs in the order saved, with the product names in the parallel list.
		Assert.Equal(new object[] { 1L, 2L }, records[0].ToArray());
		Assert.Equal(new object[] { "彩盒", "圆盒" }, records[1].ToArray());
		// The field text goes into the query as written, so DISTINCT folds the two rows of one
		// company into one.
		Assert.Equal(new object[] { "印刷厂" }, cpb.openAllRecords("DISTINCT(companyName)", "")[1].ToArray());

		PBResults opened = cpb.openFromDB(1);
		// The opened result has no messages, so they are cleared before the two are compared.
		jiaoCha.PBMessages = null;
		Assert.Equal(jiaoCha, opened);
		Assert.Equal(new PBOffset(617, 0, 280, 162), opened.Offset);
		Assert.Equal(new PBCount(5, 4, 8, 0), cpb.openFromDB(2).BoxShapeCount);

		cpb.deleteFromDB("ID=1");
		// Only the record matching the condition goes.
		Assert.Equal(new object[] { 2L }, cpb.openAllRecords("productName", "")[0].ToArray());
	}
}
