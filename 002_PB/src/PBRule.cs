/*
 * Declares the box types and the contract each box-drawing class implements. PBData stores a
 * BoxSort as its integer position, so reordering or inserting enum members changes the meaning of
 * saved rows.
 */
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

		/// <summary>
		/// An implementer must provide all five overloads, each taking a different combination of
		/// dimensions, BoxBII values, paper size and spacing.
		/// </summary>
		void setValues(BoxLWH boxLWH);
		void setValues(BoxLWH boxLWH, BoxBII boxBII);
		void setValues(BoxLWH boxLWH, BoxBII boxBII, PBSize distance);
		void setValues(BoxLWH boxLWH, PBSize paper, PBSize distance);
		void setValues(BoxLWH boxLWH, BoxBII boxBII, PBSize paper, PBSize distance);
	}
}
