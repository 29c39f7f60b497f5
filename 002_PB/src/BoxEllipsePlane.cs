/*
 * Lays out identical ellipses in a grid on a sheet and reports how well they fit. Offset gives the
 * column and row pitch, which is the shape plus the gap. BoxShapeCount divides the sheet after
 * YaoKou by that pitch, and PaperLeft and BoxShapeUniteLAW derive the leftover and the used block
 * from that count. When DPCount.HBoxN is nonzero, that fixed count replaces the computed one in
 * every property. paintMultiShape draws each ellipse and then calls results, which gathers these
 * values and compares the count with the sheet's sides swapped.
 */
using System.Drawing;
using System.Collections;

namespace PB
{
    public class BoxEllipsePlane : BoxShape, IBox
    {
        public BoxEllipsePlane()
        { }
        //盒面横长、竖长
        public PBSize BoxShapeLAW
        {
            get
            {
                int lLaw = this.BoxLWH.BoxLength;
                int wLaw = this.BoxLWH.BoxWidth;
                return new PBSize(lLaw, wLaw);
            }
        }

        //在原纸上按盒面排列算出横竖盒数
        public PBCount BoxShapeCount
        {
            get
            {
                int hBoxN, vBoxN;

                // A nonzero DPCount.HBoxN marks a fixed count, which is returned as it is without
                // reading the sheet size.
                if (DPCount.HBoxN != 0) return DPCount;
                
                // Whole pitches are fitted first, and the remainder can still hold one more
                // ellipse because the last one needs no gap after it. Example: 990 usable, ellipse
                // 100 and gap 5 give a pitch of 105, which fits 9 times with 45 left, so the count
                // is 9. With 520 usable, 4 pitches leave 100, which holds one more, so the count
                // is 5.
                hBoxN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                if ((Paper.HNumber - YaoKou.HNumber - hBoxN * Offset.HOffset) >= this.BoxShapeLAW.HNumber) hBoxN++;
                
                vBoxN = (Paper.VNumber - YaoKou.VNumber) / Offset.VOffset;
                if ((Paper.VNumber - YaoKou.VNumber - vBoxN * Offset.VOffset) >= this.BoxShapeLAW.VNumber)vBoxN++;
                
                return new PBCount(hBoxN, vBoxN);
            }
        }

        //下左角只能开多大
        public PBLeft PaperLeft
        {
            get
            {
                int hLeft, vLeft;

                if (DPCount.HBoxN != 0) return new PBLeft(0, 0);

                // If no box fits, the whole sheet counts as leftover.
                if (BoxShapeCount.BoxCount != 0)
                {
                    // The last box's gap is added back because nothing follows it. Example: 990
                    // usable with 9 boxes at pitch 105 and gap 5 leaves 990 − 945 + 5 = 50.
                    hLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * this.Offset.HOffset + Distance.HNumber;
                    vLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN * this.Offset.VOffset + Distance.VNumber;
                }
                else { hLeft = Paper.HNumber; vLeft = Paper.VNumber; }

                return new PBLeft(hLeft, vLeft);
            }
        }

        //横竖每排起步间距
        public PBOffset Offset
        {
            get
            {
                int hOffset = this.BoxShapeLAW.HNumber + this.Distance.HNumber;
                int vOffset = this.BoxShapeLAW.VNumber + this.Distance.VNumber;
                return new PBOffset(hOffset, vOffset);
            }
        }

        //单元幅宽
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                int l, w, lLaw,wLaw;

                if (DPCount.HBoxN != 0)
                {
                    // With a fixed count, the block is built from the count as the pitches less
                    // the final gap, plus YaoKou. Example: 3 columns at pitch 105 with gap 5 and
                    // YaoKou 10 give 315 − 5 + 10 = 320.
                    lLaw = this.Offset.HOffset * this.BoxShapeCount.HBoxN - this.Distance.HNumber + this.YaoKou.HNumber;
                    wLaw = this.Offset.VOffset * this.BoxShapeCount.VBoxN - this.Distance.VNumber + this.YaoKou.VNumber;
                    return new PBSize(lLaw, wLaw);
                }
                else
                {
                    // Otherwise the block is the usable sheet less the leftover, and YaoKou is not
                    // included.
                    l = Paper.HNumber - YaoKou.HNumber - this.PaperLeft.HLeft;
                    w = Paper.VNumber - YaoKou.VNumber - this.PaperLeft.VLeft;
                    return new PBSize(l, w);
                }
            }
        }

        public void setPBPoints(Point ltPoint, string direction)
        {           
        }

        public void paintShape(Point ltPoint, string direction)
        {
            // Each ellipse fills the box's length-by-width bounding rectangle, with ltPoint as its
            // top-left corner.
            this.drawEllipse(ltPoint, new Size(BoxShapeLAW.HNumber, BoxShapeLAW.VNumber));
        }

        public PBResults paintMultiShape()
        {
            int i = 0; int left; int top; Point startPoint;
            for (; i < BoxShapeCount.HBoxN; i++)
            {
                for (int j = 0; j < BoxShapeCount.VBoxN; j++)
                {
                    // This equals i × Offset.HOffset, shifted by YaoKou, so the grid starts after
                    // YaoKou at the top-left.
                    left = i * (this.BoxShapeLAW.HNumber + this.Distance.HNumber) + YaoKou.HNumber;
                    top = j * (this.BoxShapeLAW.VNumber + this.Distance.VNumber) + YaoKou.VNumber;
                    startPoint = new Point(left, top);
                    this.paintShape(startPoint,"up");
                }                                
            }
            return this.results();
        }

        public PBResults results()
        {
            PBResults result = new PBResults();
            result.BoxSort = BoxSort.EllipsePlane;
            result.BoxLWH = this.BoxLWH;
            result.BoxBII = this.BoxBII;
            result.Distance = this.Distance;
            result.PaperSize = this.Paper;
            // With a fixed count, the reported sheet size becomes the used block instead of the
            // configured sheet.
            if (base.DPCount.HBoxN != 0) result.PaperSize = this.BoxShapeUniteLAW;
            result.BoxShapeLAW = this.BoxShapeLAW;
            result.Offset = this.Offset;
            result.PaperLeft = this.PaperLeft;
            result.BoxShapeCount = this.BoxShapeCount;
            result.UniteLAW = this.BoxShapeUniteLAW;

            ArrayList PBMessages = new ArrayList();
            int tmp = this.BoxShapeCount.BoxCount;
            // The sheet is swapped in place and back again after one count. Counts read between
            // the two swaps use the turned sheet, so tmp and tmpc compare the two orientations.
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            int tmpc = this.BoxShapeCount.BoxCount;
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            // The message needs equal counts and no fixed count. With a fixed count, both counts
            // come from DPCount and always match.
            if (tmp == tmpc) if (base.DPCount.HBoxN ==0)PBMessages.Add("此结构横竖拼法一致");
            // This second message is added in every case.
            PBMessages.Add("此结构可采用穿插和矩形二种拼法");
            result.PBMessages = PBMessages;
            return result;
        }
    }
}
