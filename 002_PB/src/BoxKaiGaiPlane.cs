/*
 * Lays out one plane box net and a grid of its copies on a sheet, then reports the layout.
 * BoxShapeLAW gives the width and height of one net. Offset adds Distance to that size to get the
 * step between copies. BoxShapeCount, PaperLeft and BoxShapeUniteLAW use Paper, YaoKou and that
 * step to work out the count, the leftover and the used area. When DPCount has a nonzero HBoxN,
 * that preset count is taken as given and the leftover is zero. paintMultiShape calls paintShape
 * at each grid origin, paintShape fills pbX and pbY through setPBPoints before drawing, and
 * results packs every figure together with the messages.
 */
using System.Drawing;
using System.Collections;
namespace PB
{
    /// <summary>
    /// 开盖平面结构
    /// </summary>
    public class BoxKaiGaiPlane : BoxShape ,IBox
    {

        /// <summary>
        /// Side flap width is three quarters of BoxWidth in integer arithmetic, so a BoxWidth of 50
        /// gives 150 / 4 = 37.
        /// </summary>
        private int BoxChaGou 
        {
            get
            {
                int cag = BoxLWH.BoxWidth * 3 / 4;
                
                return cag;
            }
        }


        public BoxKaiGaiPlane():base()
        {
            
        }
        /// <summary>
        /// Adds one flap rectangle of whSize to boxShapePathNoneColor, with startPoint as one of
        /// its corners. Direction 0 puts it to the left, 1 to the right and down, 2 to the left and
        /// up, and 3 to the right and up. Any other direction leaves Rec as the empty default
        /// rectangle, which is still added.
        /// </summary>
        private void drawChaGou(Point startPoint, Size whSize, int direction)
        {
            Rectangle Rec = new Rectangle();
                
            switch (direction) {
	            case 0:
                    Rec = new Rectangle(new Point(startPoint.X - whSize.Width, startPoint.Y), whSize); 
		            break;
	            case 1:
                    Rec = new Rectangle(startPoint, whSize);
		            break;
	            case 2:
                    Rec = new Rectangle(new Point(startPoint.X - whSize.Width, startPoint.Y - whSize.Height), whSize); 
		            break;
	            case 3:
                    Rec = new Rectangle(new Point(startPoint.X, startPoint.Y - whSize.Height), whSize); 
		            break;
               
            }
            boxShapePathNoneColor.AddRectangle(Rec); 
        }
        // 单个结构的长与高
        public PBSize BoxShapeLAW
        {
            get
            {
                // The width is the panel length plus, on each side, the larger of the flap width
                // and BoxHeight + BoxInnerTongue. With length 100, width 50, height 30 and inner
                // tongue 15, the flap is 37 and 45 is larger, so the width is 190.
                int boxShapeLAW= BoxChaGou * 2 + BoxLWH.BoxLength;
                if (BoxLWH.BoxHeight + BoxBII.BoxInnerTongue > BoxChaGou)
                    boxShapeLAW = (BoxLWH.BoxHeight + BoxBII.BoxInnerTongue) * 2 + BoxLWH.BoxLength;
                // The height stacks the insert tongue over two width panels and two height panels,
                // which matches pbY[0] to pbY[5] in setPBPoints.
                int boxShapeHAW = BoxBII.BoxInsertTongue + (BoxLWH.BoxWidth + BoxLWH.BoxHeight) * 2;
                return new PBSize(boxShapeLAW, boxShapeHAW);
            }
        }
        public PBCount BoxShapeCount
        {

            get
            {
                // A nonzero preset count in DPCount skips the sheet calculation.
                if (DPCount.HBoxN != 0) return DPCount;
                // Each step holds one net plus the gap, but the last net needs no gap after it. So
                // one more net is added when the remainder still fits a bare net. With usable 920,
                // net 300 and gap 10, 920 / 310 = 2 with 300 left, so HN becomes 3.
                int HN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                if(Paper.HNumber - YaoKou.HNumber-HN*Offset.HOffset >= BoxShapeLAW.HNumber)HN++;
                int VN = (Paper.VNumber - YaoKou.VNumber) / Offset.VOffset;    //纸张竖比单个拼版的个数。
                if (Paper.VNumber - YaoKou.VNumber - VN * Offset.VOffset >= BoxShapeLAW.VNumber) VN++;
                return new PBCount(HN, VN);
            }
        }
        public PBLeft PaperLeft
        {
            get
            {
                if (DPCount.HBoxN != 0) return new PBLeft(0,0);
                int HLeft;
                int VLeft;
                if (BoxShapeCount.BoxCount != 0)
                {
                    // Distance is added back because Offset counts a trailing gap after the last
                    // copy, which is never used. In the 920 example, 920 - 3 * 310 + 10 = 0.
                    HLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * Offset.HOffset + Distance.HNumber;
                    VLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN * Offset.VOffset + Distance.VNumber;
                }
                else
                {
                    // With nothing fitting, the whole sheet is reported as leftover.
                    HLeft = Paper.HNumber;
                    VLeft = Paper.VNumber;
                }
                return new PBLeft(HLeft,VLeft);
            }
        }

        public PBOffset Offset 
        {
            get
            {
                // This is the step from one copy's origin to the next; paintMultiShape spaces
                // copies with the same sum.
                int HOffset = BoxShapeLAW.HNumber + Distance.HNumber;
                int VOffset = BoxShapeLAW.VNumber + Distance.VNumber;
                return new PBOffset(HOffset,VOffset);
            }
        }
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                if (DPCount.HBoxN != 0)
                {
                    // With a preset count, the used area is built up from the counts: n steps,
                    // less the final gap, plus YaoKou.
                    int UniteLAWH = Offset.HOffset * BoxShapeCount.HBoxN - Distance.HNumber + YaoKou.HNumber;
                    int UniteLAWV = Offset.VOffset * BoxShapeCount.VBoxN - Distance.VNumber + YaoKou.VNumber;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
                else
                {
                    // Otherwise the used area is the sheet less YaoKou less the leftover from
                    // PaperLeft.
                    int UniteLAWH = Paper.HNumber - YaoKou.HNumber - PaperLeft.HLeft;
                    int UniteLAWV = Paper.VNumber - YaoKou.VNumber - PaperLeft.VLeft;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
            }
        }

        public void setPBPoints(Point ltPoint, string direction)
        {
            // The margin before the centre panel, pbX[2] - pbX[0], is the larger of BoxChaGou and
            // BoxHeight + BoxInnerTongue. This is the same choice BoxShapeLAW makes for the width,
            // and at equality both branches give the same value.
            if (BoxChaGou > BoxLWH.BoxHeight + BoxBII.BoxInnerTongue)
            {
                //直角描点设置(左上角端点在左)按顺时针设置/////
                pbX[0] = ltPoint.X;
                pbX[2] = pbX[0] + BoxChaGou;
                pbX[1] = pbX[2] - BoxLWH.BoxHeight;
                pbX[3] = pbX[2] + BoxLWH.BoxLength;
                pbX[4] = pbX[3] + BoxLWH.BoxHeight;
                pbX[5] = pbX[3] + BoxChaGou;
            }
            else
            {
                //直角描点设置(左上角端点在左)按顺时针设置/////
                pbX[0] = ltPoint.X;
                pbX[2] = pbX[0] + BoxBII.BoxInnerTongue + BoxLWH.BoxHeight;
                pbX[1] = pbX[2] - BoxLWH.BoxHeight;
                pbX[3] = pbX[2] + BoxLWH.BoxLength;
                pbX[4] = pbX[3] + BoxLWH.BoxHeight;
                pbX[5] = pbX[3] + BoxChaGou;
            }
            // pbY steps down by insert tongue, width, height, width and height, so pbY[5] - pbY[0]
            // equals BoxShapeLAW.VNumber.
            pbY[0] = ltPoint.Y;
            pbY[1] = pbY[0] + BoxBII.BoxInsertTongue;
            pbY[2] = pbY[1] + BoxLWH.BoxWidth;
            pbY[3] = pbY[2] + BoxLWH.BoxHeight;
            pbY[4] = pbY[3] + BoxLWH.BoxWidth;
            pbY[5] = pbY[4] + BoxLWH.BoxHeight;

            
        }

        public void paintShape(Point ltPoint, string direction)
        {
            // pbX and pbY are refilled for ltPoint before any PBPoint lookup below, so the drawing
            // uses this copy's origin.
            setPBPoints(ltPoint, "up");

            Size insertSize = new Size(BoxLWH.BoxLength, BoxBII.BoxInsertTongue);//卡舌
            Size innerSize = new Size(BoxLWH.BoxWidth, BoxBII.BoxInnerTongue);   //内舌
            // Rows are drawn in pbY order: the insert tongue and top width panel, then the height
            // row with flaps on both sides, then the width row with inner tongues at columns 1 and
            // 4, and finally the lower height row with flaps again.
            drawInsertTongue(PBPoint(2, 0), insertSize, 0);
            drawRectangle(PBPoint(2, 1), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth));

            drawChaGou(PBPoint(2, 2), new Size(BoxChaGou, BoxLWH.BoxHeight), 0);
            drawRectangle(PBPoint(2, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
            drawChaGou(PBPoint(3, 2), new Size(BoxChaGou, BoxLWH.BoxHeight), 1);

            drawInnerTongue(PBPoint(1, 3), innerSize, 6);
            drawRectangle(PBPoint(1, 3), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(2, 3), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(3, 3), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));
            drawInnerTongue(PBPoint(4, 3), innerSize, 7);

            drawChaGou(PBPoint(2, 4), new Size(BoxChaGou, BoxLWH.BoxHeight), 0);
            drawRectangle(PBPoint(2, 4), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));

            drawChaGou(PBPoint(3, 4), new Size(BoxChaGou, BoxLWH.BoxHeight), 1);
        }

        public PBResults paintMultiShape()
        {
            for (int i = 0; i < BoxShapeCount.HBoxN; i++)
            {
                for (int j = 0; j < BoxShapeCount.VBoxN; j++)
                {
                    // This equals i * Offset.HOffset + YaoKou.HNumber. With a step of 200 and a
                    // YaoKou of 20, column 2 starts at x = 420.
                    int x = i * (BoxShapeLAW.HNumber + Distance.HNumber) + YaoKou.HNumber;
                    int y = j * (BoxShapeLAW.VNumber + Distance.VNumber) + YaoKou.VNumber;
                    Point shapePoint = new Point(x, y);
                    paintShape(shapePoint, "up");
                }

            }
            return results();
        }

        public PBResults results() {
            PBResults result;
            result = new PBResults();
            result.BoxSort = BoxSort.KaiGaiPlane;
            result.BoxLWH = BoxLWH;
            result.BoxBII = BoxBII;
            result.Distance = Distance;
            result.PaperSize = Paper;
            // With a preset count, the reported paper size becomes the used area instead of Paper.
            if (DPCount.HBoxN != 0) result.PaperSize = BoxShapeUniteLAW;
            result.BoxShapeLAW = BoxShapeLAW;
            result.Offset = Offset;
            result.PaperLeft = PaperLeft;
            result.BoxShapeCount = BoxShapeCount;
            result.UniteLAW = BoxShapeUniteLAW;
            ArrayList msg = new ArrayList();
            int count1 = BoxShapeCount.BoxCount;
            // Paper is swapped in place to test the turned sheet, and swapped back after the
            // count.
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            int count2 = BoxShapeCount.BoxCount;
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            // The same-orientation note is added only when the two counts match and no preset
            // count is in use; the note that follows is always added.
            if (count1 == count2) if (DPCount.HBoxN == 0) msg.Add("此结构横竖拼法一致");
            msg.Add("此结构可采用穿插和矩形二种拼法");
            result.PBMessages = msg;
            return result;
        }
    }
}
