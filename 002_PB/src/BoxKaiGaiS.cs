/*
 * Lays out one S-type box net and a grid of its copies on a sheet, and collects the layout
 * figures. BoxShapeLAW gives the net's width and height, and Offset gives the step between copies.
 * BoxShapeCount, PaperLeft and BoxShapeUniteLAW turn Paper, YaoKou and that step into the count,
 * the leftover and the used area. A nonzero HBoxN in DPCount makes that preset count win; the
 * leftover is then zero, and in results the used area stands in for the paper size.
 * paintMultiShape places each copy through paintShape, which fills pbX and pbY via setPBPoints
 * before drawing. The top row of this net is a BoxHeight strip with side cells, not an insert
 * tongue.
 */
using System.Drawing;
using System.Collections;
namespace PB
{
    /// <summary>
    /// 开盖S结构
    /// </summary>
    public class BoxKaiGaiS : BoxShape,IBox
    {

        private int BoxChaGou
        {
            get
            {
                // Flap width is three quarters of BoxWidth, truncated, so a BoxWidth of 30 gives
                // 90 / 4 = 22.
                int cag = BoxLWH.BoxWidth * 3 / 4;

                return cag;
            }
        }


        public BoxKaiGaiS()
            : base()
        {

        }
        /// <summary>
        /// Places the flap relative to startPoint: direction 0 to the left, 1 to the right and
        /// below, 2 to the left and above, and 3 to the right and above. Any other value adds the
        /// default empty rectangle to boxShapePathNoneColor.
        /// </summary>
        private void drawChaGou(Point startPoint, Size whSize, int direction)
        {
            Rectangle Rec = new Rectangle();

            switch (direction)
            {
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
                // The centre length gets a margin on each side equal to the larger of the flap and
                // BoxHeight + BoxInnerTongue. With length 120, width 30, height 40 and inner
                // tongue 10, the flap is 22 against 50, so the width is 220.
                int boxShapeLAW = BoxChaGou * 2 + BoxLWH.BoxLength;
                if (BoxLWH.BoxHeight + BoxBII.BoxInnerTongue > BoxChaGou)
                    boxShapeLAW = (BoxLWH.BoxHeight + BoxBII.BoxInnerTongue) * 2 + BoxLWH.BoxLength;
                // The height is a top BoxHeight strip plus two width panels and two height panels.
                // With height 40 and width 30 that gives 40 + 140 = 180.
                int boxShapeHAW = BoxLWH.BoxHeight + (BoxLWH.BoxWidth + BoxLWH.BoxHeight) * 2;
                return new PBSize(boxShapeLAW, boxShapeHAW);
            }
        }
        public PBCount BoxShapeCount
        {

            get
            {
                // A preset count in DPCount is returned as it stands.
                if (DPCount.HBoxN != 0) return DPCount;
                int HN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                // The trailing gap is not needed after the last net, so a remainder that still
                // holds a bare net adds one. With usable 680, net 220 and gap 10, 680 / 230 = 2
                // with 220 left, so HN becomes 3.
                if (Paper.HNumber - YaoKou.HNumber - HN * Offset.HOffset >= BoxShapeLAW.HNumber) HN++;
                int VN = (Paper.VNumber - YaoKou.VNumber) / Offset.VOffset;    //纸张竖比单个拼版的个数。
                if (Paper.VNumber - YaoKou.VNumber - VN * Offset.VOffset >= BoxShapeLAW.VNumber) VN++;
                return new PBCount(HN, VN);
            }
        }
        public PBLeft PaperLeft
        {
            get
            {
                if (DPCount.HBoxN != 0) return new PBLeft(0, 0);
                int HLeft;
                int VLeft;
                if (BoxShapeCount.BoxCount != 0)
                {
                    // Adding Distance back gives the true leftover, since Offset also counts a gap
                    // after the last net: 680 - 3 * 230 + 10 = 0.
                    HLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * Offset.HOffset + Distance.HNumber;
                    VLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN * Offset.VOffset + Distance.VNumber;
                }
                else
                {
                    // When no copies fit, the full sheet is reported as leftover.
                    HLeft = Paper.HNumber;
                    VLeft = Paper.VNumber;
                }
                return new PBLeft(HLeft, VLeft);
            }
        }

        public PBOffset Offset
        {
            get
            {
                // This is the origin-to-origin step between neighbouring copies, and
                // paintMultiShape spaces copies by the same sum.
                int HOffset = BoxShapeLAW.HNumber + Distance.HNumber;
                int VOffset = BoxShapeLAW.VNumber + Distance.VNumber;
                return new PBOffset(HOffset, VOffset);
            }
        }
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                if (DPCount.HBoxN != 0)
                {
                    // With a preset count, the used area is n steps, less the one unused trailing
                    // gap, plus YaoKou on the leading edge.
                    int UniteLAWH = Offset.HOffset * BoxShapeCount.HBoxN - Distance.HNumber + YaoKou.HNumber;
                    int UniteLAWV = Offset.VOffset * BoxShapeCount.VBoxN - Distance.VNumber + YaoKou.VNumber;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
                else
                {
                    // With a computed count, the used area is the sheet less YaoKou less the
                    // leftover, which is the span of the placed copies.
                    int UniteLAWH = Paper.HNumber - YaoKou.HNumber - PaperLeft.HLeft;
                    int UniteLAWV = Paper.VNumber - YaoKou.VNumber - PaperLeft.VLeft;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
            }
        }

        public void setPBPoints(Point ltPoint, string direction)
        {
            // pbX[2] sits from the origin at the larger of BoxChaGou and BoxHeight +
            // BoxInnerTongue. That is the same margin BoxShapeLAW adds on each side, so the centre
            // column lines up with the computed width.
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
            pbY[0] = ltPoint.Y;
            // The first row is BoxHeight tall here, so pbY[5] - pbY[0] is 3 * BoxHeight + 2 *
            // BoxWidth, which equals BoxShapeLAW.VNumber.
            pbY[1] = pbY[0] + BoxLWH.BoxHeight;
            pbY[2] = pbY[1] + BoxLWH.BoxWidth;
            pbY[3] = pbY[2] + BoxLWH.BoxHeight;
            pbY[4] = pbY[3] + BoxLWH.BoxWidth;
            pbY[5] = pbY[4] + BoxLWH.BoxHeight;
        }

        public void paintShape(Point ltPoint, string direction)
        {
            // pbX and pbY are refilled for ltPoint first, so every PBPoint lookup below uses this
            // copy's origin.
            setPBPoints(ltPoint, "up");

            Size innerSize = new Size(BoxLWH.BoxWidth, BoxBII.BoxInnerTongue);   //内舌
            // In the top two rows, the centre column is drawn with drawRectangle and the side
            // cells at columns 1 and 3 with drawRectangleNoneColor. The rows below repeat the
            // flap, inner tongue and height panel layout of the plane form.
            drawRectangleNoneColor(PBPoint(1, 0), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawRectangle(PBPoint(2, 0), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
            drawRectangleNoneColor(PBPoint(3, 0), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawRectangleNoneColor(PBPoint(1, 1), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(2, 1), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth));
            drawRectangleNoneColor(PBPoint(3, 1), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));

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
                    // This equals i * Offset.HOffset + YaoKou.HNumber. With a step of 230 and a
                    // YaoKou of 15, column 1 starts at 245.
                    int x = i * (BoxShapeLAW.HNumber + Distance.HNumber) + YaoKou.HNumber;
                    int y = j * (BoxShapeLAW.VNumber + Distance.VNumber) + YaoKou.VNumber;
                    Point shapePoint = new Point(x, y);
                    paintShape(shapePoint, "up");
                }

            }
            return results();
        }

        public PBResults results()
        {
            PBResults result;
            result = new PBResults();
            result.BoxSort = BoxSort.KaiGaiS;
            result.BoxLWH = BoxLWH;
            result.BoxBII = BoxBII;
            result.Distance = Distance;
            result.PaperSize = Paper;
            // A preset count replaces Paper with the used area in the reported paper size.
            if (DPCount.HBoxN != 0) result.PaperSize = BoxShapeUniteLAW;
            result.BoxShapeLAW = BoxShapeLAW;
            result.Offset = Offset;
            result.PaperLeft = PaperLeft;
            result.BoxShapeCount = BoxShapeCount;
            result.UniteLAW = BoxShapeUniteLAW;
            ArrayList msg = new ArrayList();
            int count1 = BoxShapeCount.BoxCount;
            // Paper is swapped in place to compare the turned yield and then restored.
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            int count2 = BoxShapeCount.BoxCount;
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            // The orientation note is added only when both counts agree and DPCount has no preset
            // count; the rectangle-only note that follows is always added.
            if (count1 == count2) if (DPCount.HBoxN == 0) msg.Add("此结构横竖拼法一致");
            msg.Add("此结构只能采用矩形拼法.");
            result.PBMessages = msg;
            return result;
        }
    }
}
