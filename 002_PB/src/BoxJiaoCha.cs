/*
 * Lays out a flat carton blank made of a binding strip, four height panels, a face, a tongue,
 * inner tongues and a bottom strip. It packs the blanks on a sheet in rows that alternate between
 * a down blank and an up blank, so each pair overlaps vertically. Offset holds the column pitch
 * and two vertical steps whose sum is the pitch of one row pair. BoxShapeCount, PaperLeft and
 * BoxShapeUniteLAW all work in those pairs plus an optional odd row. setPBPoints fills the corner
 * grid that paintShape draws from, paintMultiShape places every blank, and results gathers the
 * sizes and shortfall messages.
 */
using System.Drawing;
using System.Collections;

namespace PB
{
    public class BoxJiaoCha : BoxShape, IBox
    {
        public BoxJiaoCha()
        { }
        //盒面横长、竖长
        public PBSize BoxShapeLAW
        {
            get
            {
                // Blank width is the binding followed by length, width, length and width panels
                // side by side, matching the pbX grid. Example: L 100, W 50 and binding 15 give
                // 315.
                int lLaw = this.BoxLWH.BoxLength * 2 + this.BoxLWH.BoxWidth * 2 + this.BoxBII.BoxBinding;
                // Blank height is tongue, face (box width), height panel and bottom strip.
                // Example: tongue 15, W 50, H 80 and bottom 30 give 175.
                int wLaw = this.BoxBII.BoxInsertTongue +
                    this.BoxLWH.BoxWidth + this.BoxLWH.BoxHeight + this.BoxBII.BoxBottomHeight;
                return new PBSize(lLaw, wLaw);
            }
        }

        public PBCount BoxShapeCount
        {
            get
            {
                int hBoxN, vBoxN;

                if (DPCount.HBoxN != 0) return DPCount;

                hBoxN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                if ((Paper.HNumber - YaoKou.HNumber - hBoxN * Offset.HOffset) >= this.BoxShapeLAW.HNumber) hBoxN++;
                
                // Rows are counted in down-up pairs whose pitch is VOffset + VOffset2. If the
                // remainder holds one more whole blank, a single down row is added and the count
                // becomes odd. Example: with VOffset 175, VOffset2 115 and 690 usable, 2 pairs of
                // 290 leave 110, giving 4 rows. With 790 usable, 210 remains, which is at least
                // 175, so the count is 5.
                vBoxN = (Paper.VNumber - YaoKou.VNumber) / (Offset.VOffset + Offset.VOffset2);                
                if ((Paper.VNumber - YaoKou.VNumber - vBoxN * (Offset.VOffset + Offset.VOffset2)) >= this.BoxShapeLAW.VNumber)vBoxN = vBoxN * 2 + 1;
                else vBoxN *= 2;

                return new PBCount(hBoxN, vBoxN);
            }
        }

        //横竖每排起步间距
        public PBOffset Offset
        {
            get
            {
                int hOffset = this.BoxShapeLAW.HNumber + this.Distance.HNumber;
                // VOffset has no gap in it. It is the blank height, which is exactly the distance
                // from an up row's top to the start of the next pair.
                int vOffset = this.BoxShapeLAW.VNumber;
                // VOffset2 is how far below the down row the up row starts: the down blank's
                // bottom strip and height panels plus the gap, for example 30 + 80 + 5 = 115. The
                // up blank's tongue and face rows therefore overlap the down blank's face and
                // tongue rows.
                int vOffset2 = this.BoxBII.BoxBottomHeight + this.BoxLWH.BoxHeight + this.Distance.VNumber;
                return new PBOffset(hOffset, vOffset, vOffset2);
            }
        }

        //下左角只能开多大
        public PBLeft PaperLeft
        {
            get
            {
                int hLeft, vLeft;

                if (DPCount.HBoxN != 0) return new PBLeft(0, 0);

                // The width leftover follows the plain grid: the usable width less the column
                // pitches, with the last gap added back.
                if (BoxShapeCount.BoxCount != 0)
                {
                    hLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * this.Offset.HOffset + Distance.HNumber;
                    // An even count ends on an up row, which stops exactly at a pair boundary. An
                    // odd count adds a down blank's full VOffset after the last pair. Example: 790
                    // usable with 5 rows gives 790 − 2 × 290 − 175 = 35, and 690 usable with 4
                    // rows gives 690 − 580 = 110.
                    if (BoxShapeCount.VBoxN % 2 == 0)
                        vLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN / 2 * (this.Offset.VOffset + this.Offset.VOffset2);
                    else
                        vLeft = Paper.VNumber - YaoKou.VNumber - (BoxShapeCount.VBoxN-1) / 2 * (this.Offset.VOffset + this.Offset.VOffset2) - this.Offset.VOffset;
                }
                else { hLeft = Paper.HNumber; vLeft = Paper.VNumber; }

                return new PBLeft(hLeft, vLeft);
            }
        }

        //单元幅宽
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                int l, w,lLaw,wLaw;

                if (DPCount.HBoxN != 0)
                {
                    // The column block is the pitches less the final gap, plus YaoKou, as in a
                    // plain grid.
                    lLaw = this.Offset.HOffset * this.BoxShapeCount.HBoxN - this.Distance.HNumber + this.YaoKou.HNumber;

                    // Both branches add the bite margin. Because of operator order, the odd
                    // branch multiplies before dividing by 2.
                    if(this.BoxShapeCount.VBoxN%2==0)
                        wLaw = (this.Offset.VOffset2 + this.Offset.VOffset) * (this.BoxShapeCount.VBoxN / 2) + this.YaoKou.VNumber;
                    else
                        wLaw = (this.Offset.VOffset2 + this.Offset.VOffset) * (this.BoxShapeCount.VBoxN-1)/ 2 + this.Offset.VOffset +this.YaoKou.VNumber;

                    return new PBSize(lLaw, wLaw);
                                   
                }
                else 
                {
                    // Without a fixed count, the block is the usable sheet less the leftover, and
                    // YaoKou is not included.
                    l = Paper.HNumber - YaoKou.HNumber - this.PaperLeft.HLeft;
                    w = Paper.VNumber - YaoKou.VNumber - this.PaperLeft.VLeft;
                    return new PBSize(l, w);
                }
            }
        }

        /// <summary>
        /// Fills the corner grid for one blank from its top-left point. pbX steps through binding,
        /// length, width, length and width. pbY runs tongue, width, height, bottom for "up" and the
        /// reverse for "down". Any other direction leaves the previous grid in place.
        /// </summary>
        public void setPBPoints(Point ltPoint, string direction)
        {
            switch (direction)
            {
                case "up":
                    pbX[0] = ltPoint.X;
                    pbX[1] = pbX[0] + BoxBII.BoxBinding;
                    pbX[2] = pbX[1] + BoxLWH.BoxLength;
                    pbX[3] = pbX[2] + BoxLWH.BoxWidth;
                    pbX[4] = pbX[3] + BoxLWH.BoxLength;
                    pbX[5] = pbX[4] + BoxLWH.BoxWidth;

                    pbY[0] = ltPoint.Y;
                    pbY[1] = pbY[0] + BoxBII.BoxInsertTongue;
                    pbY[2] = pbY[1] + BoxLWH.BoxWidth;
                    pbY[3] = pbY[2] + BoxLWH.BoxHeight;
                    pbY[4] = pbY[3] + BoxBII.BoxBottomHeight;
                    break;
                case "down":
                    pbX[0] = ltPoint.X;
                    pbX[1] = pbX[0] + BoxBII.BoxBinding;
                    pbX[2] = pbX[1] + BoxLWH.BoxLength;
                    pbX[3] = pbX[2] + BoxLWH.BoxWidth;
                    pbX[4] = pbX[3] + BoxLWH.BoxLength;
                    pbX[5] = pbX[4] + BoxLWH.BoxWidth;

                    pbY[0] = ltPoint.Y;
                    pbY[1] = pbY[0] + BoxBII.BoxBottomHeight;
                    pbY[2] = pbY[1] + BoxLWH.BoxHeight;
                    pbY[3] = pbY[2] + BoxLWH.BoxWidth;
                    pbY[4] = pbY[3] + BoxBII.BoxInsertTongue;
                    break;
            }
        }

        /// <summary>
        /// Each branch calls setPBPoints with its own direction before any corner is read. The
        /// bottom strip is drawn with drawRectangleNoneColor and the panels with drawRectangle.
        /// </summary>
        public void paintShape(Point ltPoint, string direction)
        {
            Size tongueSize, innerTongueSize;

            switch (direction)
            {
                case "up":
                    // An up blank puts its tongue and face over the first length panel, which is
                    // column 1 of the grid.
                    this.setPBPoints(ltPoint, "up");
                    tongueSize = new Size(this.BoxLWH.BoxLength, this.BoxBII.BoxInsertTongue);
                    // The insert tongue is as wide as a length panel. Inner tongues are as wide as
                    // a width panel and as tall as BoxInnerTongue.
                    innerTongueSize = new Size(this.BoxLWH.BoxWidth, this.BoxBII.BoxInnerTongue);
                    //插舌
                    this.drawInsertTongue(PBPoint(1, 0), tongueSize, 0);

                    //面
                    this.drawRectangle(PBPoint(1, 1), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxWidth));

                    //内插舌
                    this.drawInnerTongue(PBPoint(2, 2), innerTongueSize, 1);
                    this.drawInnerTongue(PBPoint(5, 2), innerTongueSize, 0);
                    //粘位
                    this.drawBinding(PBPoint(0, 2), new Size(BoxBII.BoxBinding, BoxLWH.BoxHeight), 2);
                    //内高面
                    this.drawRectangle(PBPoint(1, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(2, 2), new Size(BoxLWH.BoxWidth, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(3, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(4, 2), new Size(BoxLWH.BoxWidth, BoxLWH.BoxHeight));
                    //底粘位
                    this.drawRectangleNoneColor(PBPoint(1, 3), new Size(BoxLWH.BoxLength, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(2, 3), new Size(BoxLWH.BoxWidth, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(3, 3), new Size(BoxLWH.BoxLength, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(4, 3), new Size(BoxLWH.BoxWidth, BoxBII.BoxBottomHeight));
                    break;
                case "down":
                    // A down blank is the mirror image: bottom strip first, then height panels,
                    // then face and tongue. Its face and tongue sit over the second length panel,
                    // column 3, not the column an up blank's face uses.
                    this.setPBPoints(ltPoint, "down");
                    tongueSize = new Size(this.BoxLWH.BoxLength, this.BoxBII.BoxInsertTongue);
                    innerTongueSize = new Size(this.BoxLWH.BoxWidth, this.BoxBII.BoxInnerTongue);

                    //底粘位
                    this.drawRectangleNoneColor(PBPoint(1, 0), new Size(BoxLWH.BoxLength, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(2, 0), new Size(BoxLWH.BoxWidth, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(3, 0), new Size(BoxLWH.BoxLength, BoxBII.BoxBottomHeight));
                    this.drawRectangleNoneColor(PBPoint(4, 0), new Size(BoxLWH.BoxWidth, BoxBII.BoxBottomHeight));
                    //粘位
                    this.drawBinding(PBPoint(0, 1), new Size(BoxBII.BoxBinding, BoxLWH.BoxHeight), 2);
                    //高面
                    this.drawRectangle(PBPoint(1, 1), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(2, 1), new Size(BoxLWH.BoxWidth, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(3, 1), new Size(BoxLWH.BoxLength, BoxLWH.BoxHeight));
                    this.drawRectangle(PBPoint(4, 1), new Size(BoxLWH.BoxWidth, BoxLWH.BoxHeight));
                    //盒面
                    this.drawRectangle(PBPoint(3, 2), new Size(BoxLWH.BoxLength, BoxLWH.BoxWidth));
                    //内插舌
                    this.drawInnerTongue(PBPoint(3, 2), innerTongueSize, 2);
                    this.drawInnerTongue(PBPoint(4, 2), innerTongueSize, 3);
                    //插舌
                    this.drawInsertTongue(PBPoint(3, 3), tongueSize, 1);
                    break;
            }
        }

        public PBResults paintMultiShape()
        {
            // The canvas is cleared before drawing, so each call paints only the current layout.
            Canvas.Clear(Color.White);
            int i = 0; int left; int top; Point startPoint;
            while (i < BoxShapeCount.HBoxN)
            {                
                int j = 0;
                while (j < BoxShapeCount.VBoxN)
                {
                    left = i * Offset.HOffset + YaoKou.HNumber;
                    // Even rows are down blanks at the start of each pair, and odd rows are up
                    // blanks placed VOffset2 lower. Example: with a pair pitch of 290 and VOffset2
                    // of 115, rows 0 to 3 start at 0, 115, 290 and 405, plus YaoKou.
                    if (j % 2 == 0)
                    {
                        top = j / 2 * (Offset.VOffset + Offset.VOffset2) + YaoKou.VNumber;
                        startPoint = new Point(left, top);
                        this.paintShape(startPoint, "down");
                    }
                    else
                    {
                        // For odd j, (j + 1) / 2 × pair pitch − VOffset equals (j − 1) / 2 × pair
                        // pitch + VOffset2.
                        top = (j + 1) / 2 * (Offset.VOffset + Offset.VOffset2) - Offset.VOffset + YaoKou.VNumber;
                        startPoint = new Point(left, top);
                        this.paintShape(startPoint, "up");
                    }                
                j++;
                } 
            i++;
            }           
            return this.results();
        }

        public PBResults results()
        {
            PBResults result = new PBResults();
            result.BoxSort = BoxSort.JiaoCha;
            result.BoxLWH = this.BoxLWH;
            result.BoxBII = this.BoxBII;
            result.Distance = this.Distance;
            result.PaperSize = this.Paper;
            if (base.DPCount.HBoxN != 0) result.PaperSize = this.BoxShapeUniteLAW;
            result.BoxShapeLAW = this.BoxShapeLAW;
            result.Offset = this.Offset;
            result.PaperLeft = this.PaperLeft;
            result.BoxShapeCount = this.BoxShapeCount;
            result.UniteLAW = this.BoxShapeUniteLAW;

            ArrayList PBMessages = new ArrayList();
            int tmp = 0;
            // Shortfall messages are built only when at least one blank fits.
            if (BoxShapeCount.BoxCount != 0)
            {
                // When HLeft + 5 reaches HOffset, the message reports HOffset − HLeft in mm.
                // Example: a pitch of 315 with HLeft 312 reports 3.
                if (PaperLeft.HLeft + 5 >= Offset.HOffset)
                {
                    tmp = Offset.HOffset - PaperLeft.HLeft;
                    PBMessages.Add("横向 差 " + tmp + "mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");

                }
                // With an even count, the next row would be a down blank, which needs a full
                // VOffset.
                if (BoxShapeCount.VBoxN % 2 == 0)
                {
                    if (PaperLeft.VLeft + 5 >= Offset.VOffset)
                    {
                        tmp = Offset.VOffset - PaperLeft.VLeft;
                        PBMessages.Add("竖向 差 " + tmp + "mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
                    }
                }
                else
                {
                    // With an odd count, the next row is an up blank that needs VOffset2 beyond
                    // the last down blank. The test therefore reduces to VLeft + 5 ≥ VOffset2, and
                    // the shortfall to VOffset2 − VLeft. Example: VOffset2 115 and VLeft 112
                    // report 3.
                    if (PaperLeft.VLeft + (BoxShapeLAW.VNumber - Offset.VOffset2) + 5 >= BoxShapeLAW.VNumber)
                    {
                        tmp = BoxShapeLAW.VNumber - (PaperLeft.VLeft + (BoxShapeLAW.VNumber - Offset.VOffset2));
                        PBMessages.Add("竖向 差 " + tmp + "mm，你可以适当调整粘位，插舌或间距，否则只能另择开幅。");
                    }
                }
            }
            // The sheet is turned for one count and turned back, in the same way as in the other
            // box styles.
            tmp = BoxShapeCount.BoxCount;
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            int tmpc = this.BoxShapeCount.BoxCount;
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            // The message needs equal counts and no fixed count. At this point tmp holds the count
            // in the normal orientation, replacing the shortfall value.
            if (tmp == tmpc) if (base.DPCount.HBoxN == 0) PBMessages.Add("此结构横竖拼法一致");
            result.PBMessages = PBMessages;
            return result;
        }
    }
}
