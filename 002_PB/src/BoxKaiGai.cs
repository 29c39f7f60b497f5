/*
 * Lays out a second carton style: a face with a tongue, two height bands with side flaps drawn by
 * drawChaGou, side panels and inner tongues. The blanks are placed in columns that alternate
 * between up and down blanks. The column pitch covers only one side width plus the length and gap,
 * so each blank extends past its pitch into the next column. Up blanks are drawn InnerOffset
 * lower, so up columns and down columns can hold different row counts, VBoxN and VBoxN2. When
 * DPCount.HBoxN is nonzero, DPCount replaces the computed count.
 */
using System.Drawing;
using System.Collections;

namespace PB
{
    public class BoxKaiGai : BoxShape, IBox
    {
        int BoxChaGou
        {
            get
            {
                // Integer division truncates: a width of 50 gives 150 / 4 = 37.
                int x = this.BoxLWH.BoxWidth * 3 / 4;
                return x;
            }
        }

        int InnerOffset
        {
            // This is two height bands less the tongue, so height 80 and tongue 15 give 145.
            // paintShape moves an up blank down by this amount, and it is also part of the row
            // pitch.
            get { return this.BoxLWH.BoxHeight * 2 - this.BoxBII.BoxInsertTongue; }
        }
        public BoxKaiGai()
        { }

        //注：0=左 1=右 2=上 3=下
        void drawChaGou(Point startPoint, Size whSize, int direction)
        {
            // Adds one flap rectangle to boxShapePathNoneColor. The direction chooses which corner
            // of the rectangle startPoint is.
            Rectangle rect = new Rectangle();
            switch (direction)
            {
                // startPoint is the top-right corner, so the flap extends to the left.
                case 0:
                    rect = new Rectangle(new Point(startPoint.X - whSize.Width, startPoint.Y), whSize);
                    break;
                // startPoint is the top-left corner, so the flap extends to the right.
                case 1:				
                    rect = new Rectangle((startPoint), whSize);
                    break;
                // startPoint is the bottom-right corner, so the flap extends left and up.
                case 2:                   
                    rect = new Rectangle(new Point(startPoint.X - whSize.Width, startPoint.Y - whSize.Height), whSize);
                    break;
                // startPoint is the bottom-left corner, so the flap extends right and up.
                case 3:
                    rect = new Rectangle(new Point(startPoint.X, startPoint.Y - whSize.Height), whSize);
                    break;
            }
            // Any other direction adds the default zero-size rectangle at the origin.
            boxShapePathNoneColor.AddRectangle(rect);           
        }

        //盒面横长、竖长
        public PBSize BoxShapeLAW
        {
            get
            {
                // Each side of the length panel takes the larger of the flap width and the height
                // plus inner tongue. Example: L 100, W 50, H 80 and inner tongue 20 give a flap of
                // 37 against 100, so the width is 2 × 100 + 100 = 300.
                int lLaw = BoxChaGou * 2 + this.BoxLWH.BoxLength;
                if (this.BoxLWH.BoxHeight + this.BoxBII.BoxInnerTongue > BoxChaGou)
                    lLaw = (this.BoxLWH.BoxHeight + this.BoxBII.BoxInnerTongue) * 2 + this.BoxLWH.BoxLength;

                // The height is the tongue plus two width-and-height bands: with tongue 15, it is
                // 15 + 2 × 130 = 275.
                int wLaw = this.BoxBII.BoxInsertTongue +
                    (this.BoxLWH.BoxWidth + this.BoxLWH.BoxHeight)*2;
               
                return new PBSize(lLaw, wLaw);
            }
        }

        public PBCount BoxShapeCount
        {
            get
            {
                PBCount C;
                int hBoxN, vBoxN,vBoxN2;

                // With a fixed count, both column kinds get the same row count.
                if (DPCount.HBoxN != 0)
                {
                    C = DPCount;
                    C.VBoxN2 = C.VBoxN;
                    return C;
                }

                // A blank reaches BoxShapeLAW − HOffset past its pitch, so the last column is
                // dropped when the remainder plus one gap cannot hold that overhang. Example:
                // pitch 205 and overhang 95 with 990 usable give 4 pitches and 170 left, so 4
                // columns stay. With 870 usable, 50 is left, and 55 < 95, so the count drops to 3.
                hBoxN = (Paper.HNumber - YaoKou.HNumber) / Offset.HOffset;
                if ((Paper.HNumber - YaoKou.HNumber - hBoxN * Offset.HOffset + Distance.HNumber) < (BoxShapeLAW.HNumber - Offset.HOffset))
                {
                    if (hBoxN > 0) hBoxN--; else if ((Paper.HNumber - YaoKou.HNumber - hBoxN * Offset.HOffset) >= this.BoxShapeLAW.HNumber) hBoxN++;
                }

                vBoxN = (Paper.VNumber - YaoKou.VNumber) / Offset.VOffset ;
                // The last row of an "up" column needs a pitch less the gap after it, so a
                // remainder that holds that adds a row.
                if ((Paper.VNumber - YaoKou.VNumber - vBoxN * Offset.VOffset) >= Offset.VOffset - Distance.VNumber) vBoxN++;

                vBoxN2 = vBoxN;
                // Down columns are not moved by InnerOffset, so they fit one more row when the
                // remainder holds a whole blank height. Example: row pitch 425 and blank height
                // 275 with 1590 usable give 3 rows and 315 left. Up columns would need 420 and
                // stay at 3, while down columns get 4.
                if ((Paper.VNumber - YaoKou.VNumber - vBoxN2 * Offset.VOffset) >= this.BoxShapeLAW.VNumber)vBoxN2++;

                return new PBCount(hBoxN, 0, vBoxN, vBoxN2);
            }
        }

        //下左角只能开多大
        public PBLeft PaperLeft
        {
            get
            {
                int hLeft, vLeft;

                if (DPCount.HBoxN != 0) return new PBLeft(0, 0);

                if (BoxShapeCount.BoxCount != 0)
                {
                    // The overhang past the last pitch is taken off and the final gap is added
                    // back. Example: 990 usable with 4 columns of 205 and overhang 95 leaves 990 −
                    // 820 − 95 + 5 = 80.
                    hLeft = Paper.HNumber - YaoKou.HNumber - BoxShapeCount.HBoxN * this.Offset.HOffset
                        -(BoxShapeLAW.HNumber-Offset.HOffset) + Distance.HNumber;
                    // When both column kinds have the same count, the up column reaches lowest and
                    // leaves usable − n × VOffset + gap. Otherwise the down column decides the
                    // leftover, and InnerOffset is added back. Example: 1590 usable with 4 down
                    // rows leaves 1590 − 1700 + 5 + 145 = 40, the space below a blank ending at
                    // 1550.
                    if (BoxShapeCount.VBoxN == BoxShapeCount.VBoxN2)
                        vLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN * this.Offset.VOffset + Distance.VNumber;
                    else 
                        vLeft = Paper.VNumber - YaoKou.VNumber - BoxShapeCount.VBoxN2 * this.Offset.VOffset + Distance.VNumber +this.InnerOffset;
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
                // The column pitch uses one side only, the larger of the flap width and the height
                // plus inner tongue: 100 + 100 + 5 = 205 in the running example.
                int hOffset = BoxChaGou + BoxLWH.BoxLength + Distance.HNumber;
                if (this.BoxLWH.BoxHeight + this.BoxBII.BoxInnerTongue > BoxChaGou)
                    hOffset = this.BoxLWH.BoxHeight + this.BoxBII.BoxInnerTongue +
                        this.BoxLWH.BoxLength + Distance.HNumber;

                // The row pitch is blank height plus gap plus InnerOffset: 275 + 5 + 145 = 425.
                int vOffset = this.BoxShapeLAW.VNumber + this.Distance.VNumber + this.InnerOffset;
                return new PBOffset(hOffset, vOffset);
            }
        }

        //单元幅宽
        public PBSize BoxShapeUniteLAW
        {
            get
            {
                int l, w, lLaw, wLaw;

                if (DPCount.HBoxN != 0)
                {
                    // For a fixed count, the column block is the pitches plus the last blank's
                    // overhang, less its gap, plus YaoKou.
                    lLaw = this.Offset.HOffset * this.BoxShapeCount.HBoxN
                        +(this.BoxShapeLAW.HNumber-this.Offset.HOffset)
                        - this.Distance.HNumber + this.YaoKou.HNumber;
                    // The row block uses VBoxN only.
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
            // x2, the left edge of the length panel, sits one side width in, matching BoxShapeLAW.
            // x1 is one height to the left of x2, and x4 one height to the right of x3. In both
            // branches, x5 adds the flap width rather than the side width.
            if (BoxChaGou > this.BoxLWH.BoxHeight + this.BoxBII.BoxInnerTongue)
            {
                pbX[0] = ltPoint.X;
                pbX[2] = pbX[0] + BoxChaGou;
                pbX[1] = pbX[2] - this.BoxLWH.BoxHeight;
                pbX[3] = pbX[2] + this.BoxLWH.BoxLength;
                pbX[4] = pbX[3] + this.BoxLWH.BoxHeight;
                pbX[5] = pbX[3] + BoxChaGou;
            }
            else
            {
                pbX[0] = ltPoint.X;
                pbX[2] = pbX[0] + this.BoxBII.BoxInnerTongue+this.BoxLWH.BoxHeight;
                pbX[1] = pbX[2] - this.BoxLWH.BoxHeight;
                pbX[3] = pbX[2] + this.BoxLWH.BoxLength;
                pbX[4] = pbX[3] + this.BoxLWH.BoxHeight;
                pbX[5] = pbX[3] + BoxChaGou;
            }
            // "up" runs tongue, width, height, width, height down the blank, and "down" is the
            // reverse, ending with the tongue. Any other direction leaves pbY unchanged.
            switch (direction)
            {
                case "up":
                    pbY[0] = ltPoint.Y;
                    pbY[1] = pbY[0] + this.BoxBII.BoxInsertTongue;
                    pbY[2] = pbY[1] + this.BoxLWH.BoxWidth;
                    pbY[3] = pbY[2] + this.BoxLWH.BoxHeight;
                    pbY[4] = pbY[3] + this.BoxLWH.BoxWidth;
                    pbY[5] = pbY[4] + this.BoxLWH.BoxHeight;
                    break;
                case "down":
                    pbY[0] = ltPoint.Y;
                    pbY[1] = pbY[0] + this.BoxLWH.BoxHeight;
                    pbY[2] = pbY[1] + this.BoxLWH.BoxWidth;
                    pbY[3] = pbY[2] + this.BoxLWH.BoxHeight;
                    pbY[4] = pbY[3] + this.BoxLWH.BoxWidth;
                    pbY[5] = pbY[4] + this.BoxBII.BoxInsertTongue;
                    break;
            }
        }

        public void paintShape(Point ltPoint, string direction)
        {
            Size tongueSize, innerTongueSize;
			switch (direction)
			{
				case "up"://注意：向上开幅的内舌片都是不变形的，而下侧片几乎都是变形的；
					// The shift happens before setPBPoints, so every corner of an up blank is
					// InnerOffset below the point paintMultiShape passed in.
					ltPoint.Y = ltPoint.Y+InnerOffset;

                    this.setPBPoints(ltPoint, "up");
					tongueSize = new Size(this.BoxLWH.BoxLength, this.BoxBII.BoxInsertTongue);
					innerTongueSize = new Size(this.BoxLWH.BoxWidth, this.BoxBII.BoxInnerTongue);

					//插舌
					this.drawInsertTongue(PBPoint(2, 0), tongueSize, 0);

					//面
					this.drawRectangle(PBPoint(2, 1), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxWidth));
					//高面
					this.drawChaGou(PBPoint(2, 2), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 0);
					this.drawRectangle(PBPoint(2, 2), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxHeight));
					// Flaps with codes 0 and 1 hang from the top corners of the height band at x2
					// and x3 and extend outward to the left and right.
					this.drawChaGou(PBPoint(3, 2), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 1);
					//内插舌
					this.drawInnerTongue(PBPoint(1, 3), innerTongueSize, 6);
					//盒面
					this.drawRectangle(PBPoint(1, 3), new Size(this.BoxLWH.BoxHeight, this.BoxLWH.BoxWidth));
					this.drawRectangle(PBPoint(2, 3), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxWidth));
					this.drawRectangle(PBPoint(3, 3), new Size(this.BoxLWH.BoxHeight, this.BoxLWH.BoxWidth));
					//内插舌
					this.drawInnerTongue(PBPoint(4, 3), innerTongueSize, 7);
					//高面
					this.drawChaGou(PBPoint(2, 4), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 0);
					this.drawRectangle(PBPoint(2, 4), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxHeight));
					this.drawChaGou(PBPoint(3, 4), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 1);
					break;
				case "down":
                    this.setPBPoints(ltPoint, "down");
					tongueSize = new Size(this.BoxLWH.BoxLength, this.BoxBII.BoxInsertTongue);
					innerTongueSize = new Size(this.BoxLWH.BoxWidth, this.BoxBII.BoxInnerTongue);

					//高面
					this.drawChaGou(PBPoint(2, 1), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 2);
					// In a down blank, the flaps use codes 2 and 3 anchored on row 1, so they rise
					// over the height band between rows 0 and 1. The same pattern repeats at rows
					// 2 and 3.
					this.drawRectangle(PBPoint(2, 0), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxHeight));
					this.drawChaGou(PBPoint(3, 1), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 3);
					//内插舌
					this.drawInnerTongue(PBPoint(1, 2), innerTongueSize, 4);
					//盒面
					this.drawRectangle(PBPoint(1, 1), new Size(this.BoxLWH.BoxHeight, this.BoxLWH.BoxWidth));
					this.drawRectangle(PBPoint(2, 1), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxWidth));
					this.drawRectangle(PBPoint(3, 1), new Size(this.BoxLWH.BoxHeight, this.BoxLWH.BoxWidth));
					//内插舌
					this.drawInnerTongue(PBPoint(4, 2), innerTongueSize, 5);
					//高面
					this.drawChaGou(PBPoint(2, 3), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 2);
					this.drawRectangle(PBPoint(2, 2), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxHeight));
					this.drawChaGou(PBPoint(3, 3), new Size(BoxChaGou, this.BoxLWH.BoxHeight), 3);
					//内面
					this.drawRectangle(PBPoint(2, 3), new Size(this.BoxLWH.BoxLength, this.BoxLWH.BoxWidth));
					//插舌
					this.drawInsertTongue(PBPoint(2, 4), tongueSize, 1);
					break;
			}
        }

        public PBResults paintMultiShape()
        {
            int i = 0; int left; int j; int top; Point startPoint;int boxCount;
            while (i < BoxShapeCount.HBoxN)
            {
                // Even columns are up blanks with VBoxN rows, and odd columns are down blanks with
                // VBoxN2 rows.
                if (i % 2 == 0)
                    boxCount = BoxShapeCount.VBoxN;
                else
                    boxCount = BoxShapeCount.VBoxN2;

                for (j = 0; j < boxCount; j++)
                {
                    // Both kinds start their rows at the same pitch, and the up blank's
                    // InnerOffset shift is applied inside paintShape.
                    top = j * Offset.VOffset + YaoKou.VNumber;
                    left = i * Offset.HOffset + YaoKou.HNumber;
                    startPoint = new Point(left, top);
                    if (i % 2 == 0)                    
                        this.paintShape(startPoint, "up");                    
                    else
                        this.paintShape(startPoint, "down");
                }
                i++;
            }
            return this.results();
        }

        public PBResults results()
        {
            PBResults result = new PBResults();
            result.BoxSort = BoxSort.KaiGai;
            result.BoxLWH = this.BoxLWH;
            result.BoxBII = this.BoxBII;
            result.Distance = this.Distance;
            result.PaperSize = this.Paper;
            // With a fixed count, the reported sheet size becomes the used block.
            if (base.DPCount.HBoxN != 0) result.PaperSize = this.BoxShapeUniteLAW;
            result.BoxShapeLAW = this.BoxShapeLAW;
            result.Offset = this.Offset;
            result.PaperLeft = this.PaperLeft;
            result.BoxShapeCount = this.BoxShapeCount;
            result.UniteLAW = this.BoxShapeUniteLAW;

            ArrayList PBMessages = new ArrayList();
            // tmp and tmpc compare the counts with the sheet's sides swapped and then restored.
            // The equal-layout message needs equal counts and no fixed count, while the second
            // message is added in every case.
            int tmp = this.BoxShapeCount.BoxCount;
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            int tmpc = this.BoxShapeCount.BoxCount;
            this.Paper = new PBSize(this.Paper.VNumber, this.Paper.HNumber);
            if (tmp == tmpc) if (base.DPCount.HBoxN == 0) PBMessages.Add("此结构横竖拼法一致");
            PBMessages.Add("此结构可采用穿插和矩形二种拼法");
            result.PBMessages = PBMessages;
            return result;
        }
    }
}
