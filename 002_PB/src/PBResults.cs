/*
 * Collects one layout's inputs and computed figures so they can be returned, shown or stored.
 * These cover box type, sizes, allowances, spacing, sheet, blank size, stride, count, leftover,
 * used area and messages. BoxYaoHe.results and Plane.results fill the layout fields. Company,
 * product, date, paper standard and remark are not set by them.
 */
namespace PB
{
	using System;
	using System.Collections;

	public struct PBResults
	{
		private string companyName; private string productName; private DateTime pbDate;

		private BoxSort boxSort;
		private string paperStandard;

		/// <summary>
		/// In DP mode the results methods store the computed used area here instead of the input
		/// sheet.
		/// </summary>
		private PBSize paperSize;
		private BoxLWH boxLWH; private BoxBII boxBII;
		private PBSize distance;

		private PBSize boxShapeLAW; private PBCount boxShapeCount; private PBLeft paperLeft;
		private PBOffset offset;
		private PBSize uniteLAW;

		/// <summary>
		/// Because this struct holds list references, copies of a PBResults share the same error
		/// and message lists.
		/// </summary>
		private ArrayList pbErrors; private ArrayList pbMessages;

		private string remark;

		public string CompanyName
		{
			get{  return this.companyName;}
			set{  this.companyName = value;}
		}
		public string ProductName
		{
			get{  return this.productName;}
			set{  this.productName = value;}
		}
		public BoxSort BoxSort
		{
			get{  return this.boxSort;}
			set {  this.boxSort = value;}
		}
		public DateTime PBDate
		{
			get{  return this.pbDate;}
			set{  this.pbDate = value;}
		}
		public BoxLWH BoxLWH 
		{
			get { return this.boxLWH; } 
			set { this.boxLWH = value; }
		}
		public BoxBII BoxBII 
		{
			get { return this.boxBII; } 
			set { this.boxBII = value; }
		}
		public PBSize Distance
		{
			get { return this.distance; }
			set { this.distance = value; }
		}
		public string PaperStandard
		{
			get { return this.paperStandard; }
			set { this.paperStandard = value; }
		}
		public PBSize PaperSize
		{
			get { return this.paperSize; }
			set { this.paperSize = value; }
		}
		public string Remark
		{
			get { return this.remark; }
			set { this.remark = value; }
		}
		public PBSize BoxShapeLAW
		{
			get { return this.boxShapeLAW; }
			set { this.boxShapeLAW = value; }
		}
		public PBCount BoxShapeCount
		{
			get { return this.boxShapeCount; }
			set { this.boxShapeCount = value; }
		}
		public PBLeft PaperLeft
		{
			get { return this.paperLeft; }
			set {this.paperLeft = value; }
		}
		public PBOffset Offset
		{
			get { return this.offset; }
			set { this.offset = value; }
		}
		public PBSize UniteLAW
		{
			get { return this.uniteLAW; }
			set { this.uniteLAW = value; }
		}
		public ArrayList PBErrors
		{
			get { return this.pbErrors; }
			set { this.pbErrors = value; }
		}
		public ArrayList PBMessages
		{
			get { return this.pbMessages; }
			set { this.pbMessages = value; }
		}
	}
}
