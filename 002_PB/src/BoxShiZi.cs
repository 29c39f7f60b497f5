/*
 * Lays out a cross-shaped box net in staggered rows, where odd rows shift right by half a
 * horizontal step so the copies nest into each other. BoxShapeLAW gives the net's full size, but
 * Offset uses a vertical step shorter than that height. Rows therefore overlap by
 * BoxShapeLAW.VNumber - Offset.VOffset, and the last row needs that extra room. BoxShapeCount
 * counts copies for unshifted rows and shifted rows, plus the number of rows, and PaperLeft and
 * BoxShapeUniteLAW derive the leftover and used area from those counts. paintMultiShape alternates
 * the row counts and the shift, paintShape fills pbX and pbY through setPBPoints before drawing,
 * and results adds a near-fit message.
 */
using System.Drawing;
using System.Collections;
namespace PB
{
    /// <summary>
    /// 钻石拼法
    /// </summary>
    public class BoxShiZi : BoxShape, IBox 
    {
        private int InnerOffset
        {
            get
            {
                // This is half the horizontal step in integer division, so a step of 265 gives
                // 132.
                return Offset.HOffset / 2;
            }
        }
       
        public BoxShiZi()
            : base()
        {
            
        }
        // 钻石拼法单个结构的长与高
        public PBSize BoxShapeLAW
        {
            get
            {
                // The width is two lengths and two heights; the height is two each of width,
                // height and insert tongue. Length 100, width 60, height 30 and tongue 15 give 260
                // by 210.
                int boxShapeLAW = (BoxLWH.BoxLength + BoxLWH.BoxHeight) * 2;
                int boxShapeHAW = (BoxLWH.BoxWidth + BoxLWH.BoxHeight + BoxBII.BoxInsertTongue) * 2;
                return new PBSize(boxShapeLAW, boxShapeHAW);
            }
        }
        // 拼法单个结构横向比例为穿插方式的1/2
        public PBCount BoxShapeCount
        {
            
            get
            {
                if (DPCount.HBoxN != 0)
                {
                    // The preset count is used, with HBoxN2 set to HBoxN so shifted rows hold as
                    // many copies as the others.
                    PBCount result = DPCount;
                    result.HBoxN2 = result.HBoxN;
                    return result;
                }
                int HN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                if (Paper.HNumber - YaoKou.HNumber - HN * Offset.HOffset >= BoxShapeLAW.HNumber) HN++;
                // Shifted rows start InnerOffset further in, so their count is taken from the
                // sheet less that shift. The same extra copy is added when the remainder holds a
                // bare net.
                int HN2 = (Paper.HNumber - YaoKou.HNumber - InnerOffset) / Offset.HOffset;
                if (Paper.HNumber - YaoKou.HNumber - InnerOffset - HN2 * Offset.HOffset >= BoxShapeLAW.HNumber) HN2++;
                int VN = (Paper.VNumber - YaoKou.VNumber)/ Offset.VOffset;    //纸张竖比单个拼版的个数。
                // Rows advance by VOffset, yet the last row needs BoxShapeLAW.VNumber - VOffset
                // beyond that. If the remainder cannot hold it and VN is positive, one row is
                // dropped. With usable 600, step 140 and overlap 70, 600 / 140 = 4 leaves 40, so
                // VN becomes 3.
                if (Paper.VNumber - YaoKou.VNumber - VN * Offset.VOffset < BoxShapeLAW.VNumber - Offset.VOffset)
                    if (VN > 0) VN--;
                    else
                        if (Paper.VNumber - YaoKou.VNumber - VN * Offset.VOffset >= BoxShapeLAW.VNumber) VN++;
                return new PBCount(HN,HN2,VN);
            }
        }
        public PBLeft PaperLeft
        {
            get
            {
                if (DPCount.HBoxN != 0) return new PBLeft(0,0);
                int HLeft;
                int VLeft;
                if (BoxShapeCount.BoxCount!=0)
                {
                    // When both row kinds hold the same count, the shifted row reaches furthest,
                    // so InnerOffset is subtracted as well. Otherwise the unshifted row's count
                    // sets the leftover.
                    if(BoxShapeCount.HBoxN==BoxShapeCount.HBoxN2)
                        HLeft=Paper.HNumber-YaoKou.HNumber-BoxShapeCount.HBoxN2*Offset.HOffset+Distance.HNumber-InnerOffset;
                    else
                        HLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * Offset.HOffset + Distance.HNumber;
                    // The vertical leftover subtracts VN steps plus the last row's overlap: 600 -
                    // 3 * 140 - 70 = 110.
                    VLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN * Offset.VOffset - (BoxShapeLAW.VNumber - Offset.VOffset);
                }
                else
                {
                    HLeft = Paper.HNumber;
                    VLeft = Paper.VNumber;
                }
                return new PBLeft(HLeft ,VLeft);
            }
        }

        public PBOffset Offset
        {
            get
            {
                int HOffset = BoxShapeLAW.HNumber + Distance.HNumber;
                // The vertical step is one insert tongue, one and a half widths, one height and
                // the gap. It is shorter than the net height, so rows interlock; the example sizes
                // with a gap of 5 give 15 + 90 + 30 + 5 = 140.
                int VOffset = BoxBII.BoxInsertTongue + BoxLWH.BoxWidth*3/2 + BoxLWH.BoxHeight + Distance.VNumber;
                return new PBOffset(HOffset,VOffset) ;
            }
        }
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                if (DPCount.HBoxN != 0)
                {
                    // With a preset count, columns span n steps, less the trailing gap, plus the
                    // half-step shift of the odd rows. Rows span n steps plus the last row's
                    // overlap, and each dimension adds YaoKou.
                    int UniteLAWH = Offset.HOffset * BoxShapeCount.HBoxN - Distance.HNumber + InnerOffset+YaoKou.HNumber;
                    int UniteLAWV = Offset.VOffset * BoxShapeCount.VBoxN + (BoxShapeLAW.VNumber-Offset.VOffset) + YaoKou.VNumber;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
                else
                {
                    int UniteLAWH = Paper.HNumber - YaoKou.HNumber - PaperLeft.HLeft;
                    int UniteLAWV = Paper.VNumber - YaoKou.VNumber - PaperLeft.VLeft;
                    return new PBSize(UniteLAWH, UniteLAWV);
                }
            }
        }

        public void setPBPoints(Point ltPoint,string direction)
        {
            //直角描点设置(左上角端点在左)///////////
            pbX[0] = ltPoint.X;
            // The columns are half a length, a height, a length, a height and half a length. So
            // pbX[5] - pbX[0] is 2 * (BoxLength + BoxHeight) when BoxLength is even.
            pbX[1] = pbX[0] + BoxLWH.BoxLength / 2;
            pbX[2] = pbX[1] + BoxLWH.BoxHeight;
            pbX[3] = pbX[2] + BoxLWH.BoxLength;
            pbX[4] = pbX[3] + BoxLWH.BoxHeight;
            pbX[5] = pbX[4] + BoxLWH.BoxLength / 2;
            //直角描点设置(左上角端点在上)按顺时针设置/////
            pbY[0] = ltPoint.Y;
            // The rows use eight entries (tongue, half width, height, width, height, half width,
            // tongue), mirroring the net from top to bottom.
            pbY[1] = pbY[0] + BoxBII.BoxInsertTongue;
            pbY[2] = pbY[1] + BoxLWH.BoxWidth / 2;
            pbY[3] = pbY[2] + BoxLWH.BoxHeight;
            pbY[4] = pbY[3] + BoxLWH.BoxWidth;
            pbY[5] = pbY[4] + BoxLWH.BoxHeight;
            pbY[6] = pbY[5] + BoxLWH.BoxWidth / 2;
            pbY[7] = pbY[6] + BoxBII.BoxInsertTongue;
        }
        
        public void paintShape(Point ltPoint, string direction)
        {
            setPBPoints(ltPoint, "up");
            // The insert tongue is half the panel length and starts a quarter length in, which
            // centres it over the top panel.
            Point upInsertPoint = new Point(PBPoint(2, 0).X + BoxLWH.BoxLength / 4, PBPoint(2, 0).Y);
            drawInsertTongue(upInsertPoint, new Size(BoxLWH.BoxLength / 2, BoxBII.BoxInsertTongue), 0);

            // Drawing runs from top to bottom. First comes the top flap from drawChaDi with
            // direction 0, then the height row, then the width row with half-length side cells at
            // columns 0 and 4. After that come the lower height row, the mirrored flap with
            // direction 1 and the bottom tongue.
            drawChaDi(PBPoint(2, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth / 2), 0);
            drawRectangleNoneColor(PBPoint(1, 2), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawRectangle(PBPoint(2, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
            drawRectangleNoneColor(PBPoint(3, 2), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawRectangleNoneColor(PBPoint(0, 3), new Size(BoxLWH.BoxLength / 2, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(1, 3), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(2, 3), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth));
            drawRectangle(PBPoint(3, 3), new Size(BoxLWH.BoxHeight, BoxLWH.BoxWidth));
            drawRectangleNoneColor(PBPoint(4, 3), new Size(BoxLWH.BoxLength / 2, BoxLWH.BoxWidth));
            drawRectangleNoneColor(PBPoint(1, 4), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawRectangle(PBPoint(2, 4), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
            drawRectangleNoneColor(PBPoint(3, 4), new Size(BoxLWH.BoxHeight, BoxLWH.BoxHeight));
            drawChaDi(PBPoint(2, 5), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth / 2), 1);
            Point downInsertPoint = new Point(PBPoint(2, 6).X + BoxLWH.BoxLength / 4, PBPoint(2, 6).Y);
            drawInsertTongue(downInsertPoint, new Size(BoxLWH.BoxLength / 2, BoxBII.BoxInsertTongue), 1);
        }
        
        public PBResults paintMultiShape()
        {
            for (int i = 0; i < BoxShapeCount.VBoxN; i++)
            {
                int banshu;
                // Even rows place HBoxN copies at the base position, and odd rows place HBoxN2
                // copies shifted right by InnerOffset. With a step of 265 and a YaoKou of 0, row 1
                // starts at x = 132.
                if (i % 2 == 0)
                    banshu = BoxShapeCount.HBoxN;
                else
                    banshu = BoxShapeCount.HBoxN2;
                for (int j = 0; j < banshu; j++)
                {
                    // Rows are VOffset apart rather than the full net height, which is what lets
                    // them overlap.
                    int y = i * Offset.VOffset + YaoKou.VNumber;
                    int x = j * Offset.HOffset + YaoKou.HNumber;
                    Point shapePoint = new Point();
                    shapePoint = new Point(x, y);
                    if (i % 2 != 0) shapePoint = new Point(x+InnerOffset, y);
                    paintShape(shapePoint, "up");
                }
            }
            return results();
        }

        public PBResults results() {
            PBResults result;
            result = new PBResults();
            result.BoxSort = BoxSort.ShiZi;
            result.BoxLWH = BoxLWH;
            result.BoxBII = BoxBII;
            result.Distance = Distance;
            result.PaperSize = Paper;
            // With a preset count, the reported paper size is the used area.
            if (DPCount.HBoxN != 0) result.PaperSize = BoxShapeUniteLAW;
            result.BoxShapeLAW = BoxShapeLAW;
            result.Offset = Offset;
            result.PaperLeft = PaperLeft;
            result.BoxShapeCount = BoxShapeCount;
            result.UniteLAW = BoxShapeUniteLAW;
            ArrayList msg = new ArrayList();
            int differ = 0;
            // Adding the overlap back turns this test into VLeft + 5 >= VOffset, so the note
            // appears when the leftover comes within 5 of one more step. differ then works out to
            // VOffset - VLeft, for example 140 - 137 = 3.
            if (BoxShapeCount.BoxCount != 0)
                if (PaperLeft.VLeft + (BoxShapeLAW.VNumber - Offset.VOffset) + 5 >= BoxShapeLAW.VNumber)
                {
                    differ = BoxShapeLAW.VNumber - (PaperLeft.VLeft + (BoxShapeLAW.VNumber - Offset.VOffset));
                    // The message gives the shortfall in mm and suggests changing the glue flap,
                    // insert tongue or spacing, or else choosing another sheet.
                    msg.Add("竖向 差 " + differ + "mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
                }
            int count1 = BoxShapeCount.BoxCount;
            // Paper is swapped in place to compare the yield on the turned sheet, and it is
            // swapped back afterwards.
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            int count2 = BoxShapeCount.BoxCount;
            Paper = new PBSize(Paper.VNumber, Paper.HNumber);
            // The orientation note is added only when both counts agree and no preset count is
            // set; the two-method note is always added.
            if (count1 == count2) if (DPCount.HBoxN == 0) msg.Add("此结构横竖拼法一致");
            msg.Add("此结构可采用穿插和矩形二种拼法");
            result.PBMessages = msg;
            return result;
        }
    }
}
