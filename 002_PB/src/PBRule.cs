using System;
using System.Drawing;

namespace PB
{
	
	/// <summary> 纸箱轮廓图绘制算法结构和接口,
	/// PBRule的函数绘制的纸箱均是水平放置的,底边在左边,盖板朝
	/// 上方
	/// </summary>
	
	///1.定义纸箱类型, 如果新增的纸箱以前的纸箱类型相同可不用作此修改
	public enum BoxSort {Plane, Ellipse, EllipsePlane, ShuangGai, JiaoCha, YaoHe, DingZi, DingZiPlane, KaiGai, KaiGaiPlane, KaiGaiS, TiHe, ShiZi, ShiZiPlane};

	///2. 基本结构定义
	/// <summary>
	/// /纸箱的长宽高
	/// </summary>
	public struct BoxLWH
	{
		public int BoxLength;
		public int BoxWidth;
		public int BoxHeight;
	}
	/// <summary>
	/// /纸箱边胶位的宽度
	/// </summary>
	public struct BoxBII
	{
		public int BoxBinding;
		public int BoxInsertTongue;
		public int BoxInnerTongue;
		public int BoxBottomHeight;
	}
	/// <summary>
  /// 纸箱排列的个数
  /// </summary>
	public struct PBCount
	{
		public int  HBoxN;
		public int  HBoxN2;
		public int  VBoxN;
		public int  VBoxN2;			
		public int  BoxCount;
	}
	/// <summary>
  /// 定义大小的结构
  /// </summary>
	public struct PBSize
	{
		public int HNumber;
		public int VNumber;
	}
	
	///<summary>
	///定义偏移量的结构，因算法暂不允许2组
	///偏移排版，所以结构中含4个int值
	///</summary>
	public struct PBOffset
	{
		public int HOffset;
		public int HOffset2;
		public int VOffset;
		public int VOffset2;
	}
	/// <summary>
  /// 定义纸张剩余量的结构
  /// </summary>
	public struct PBLeft
	{
		public int HLeft;
		public int VLeft;
	}
	//算法排版计算的结果结构
	
	public struct PBResults
	{
		public	BoxLWH BoxLWH;
		public BoxBII    BoxBII; 
		public PBSize  BoxShapeLAW;		//纸箱图型排列
		public PBCount     BoxShapeCount;	//型排列
		public PBSize   PaperSize;			
		public PBSize    Distance;
		public PBSize   UniteLAW;	//单一纸箱排列，与BoxShapeCount中单一计算相同
		public PBOffset  Offset;
		public PBLeft   PaperLeft;	

		public BoxSort BoxSort;

		public string CompanyName;
		public string ProductName;
		public string PaperStandard;
		public string Remark;
		public DateTime PBDate;
	}
	
	///3. 接口定义,现有的类均实现下面的函数,新增类可效仿实现下列函数接口
	/// IBox中的函数
	interface IBox
	{
		Graphics Canvas{set;get;}
		PBCount DPCount{set;get;}
		bool IsYaoKou{set;get;}
		bool IsXiuBian{set;get;}

		PBSize BoxShapeLAW{get;}
		PBCount BoxShapeCount{get;}
		PBOffset Offset{get;}
		PBLeft PaperLeft{get;}
		PBSize BoxShapeUniteLAW{get;}

		void setPBPoints(Point ltPoint, string direction);
		void paintShape(Point ltPoint, string direction);
		PBResults paintMultiShape(); 
		
		PBResults results();
		void drawOnPaper();

		void setValues(BoxLWH boxLWH);
		void setValues(BoxLWH boxLWH, BoxBII boxBII);
		void setValues(BoxLWH boxLWH, BoxBII boxBII, PBSize distance);
		void setValues(BoxLWH boxLWH, PBSize paper, PBSize distance);
		void setValues(BoxLWH boxLWH, BoxBII boxBII, PBSize paper, PBSize distance);
	}
}
