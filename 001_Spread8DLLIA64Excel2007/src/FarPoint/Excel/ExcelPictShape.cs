using System;
using System.Collections;
using FarPoint.Excel.EntityClassLibrary.DrawingVML;

namespace FarPoint.Excel 
{
    /// <summary>
    /// An Excel Picture shape
    /// </summary> 
    public class ExcelPictShape: ExcelShape
    {
        private bool moveWithCells = true;
        private bool sizeWithCells = true;
        private bool printObject = true;
        private bool locked = true;
        private string formula;

        //image data
        private CT_ImageData imageData;
        private Blip blip;

        /// <summary>
        /// Gets or sets the locked property
        /// </summary>
        public bool Locked
        {
            get 
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        /// <summary>
        /// gets or sets Move with cells property
        /// </summary>
        public bool MoveWithCells
        {
            get
            {
                return moveWithCells;
            }
            set
            {
                moveWithCells = value;
            }
        }

        /// <summary>
        /// Gets or sets the size with cells property
        /// </summary>
        public bool SizeWithCells
        {
            get
            {
                return sizeWithCells;
            }
            set
            {
                sizeWithCells = value;
            }
        }

        /// <summary>
        /// Gets or sets the print object property
        /// </summary>
        public bool PrintObject
        {
            get 
            {
                return printObject;
            }
            set
            {
                printObject = value;
            }
        }

        /// <summary>
        /// Anchor
        /// Position of the  lower-right corner of the object
        /// </summary>
        double right_offset;
        public double RightOffSet
        {
            get 
            {
                return right_offset;
            }
            set 
            {
                right_offset = value;
            }
        }
   
        /// <summary>
        /// Anchor
        /// Position of the  upper-left corner of the object
        /// </summary>
        double left_offset;
        public double LeftOffSet
        {
            get
            {
                return left_offset;
            }
            set
            {
                left_offset = value;
            }
        }

        /// <summary>
        /// Anchor properties
        /// </summary>
        double bottom_offset;
        public double BotomOffSet
        {
            get
            {
                return bottom_offset;
            }
            set
            {
                bottom_offset = value;
            }
        }

        /// <summary>
        /// The top offset
        /// </summary>
        double top_offset;
        public double TopOffSet
        {
            get
            {
                return top_offset;
            }
            set
            {
                top_offset = value;
            }
        }

        /// <summary>
        /// Gets or Sets the left column
        /// </summary>
        int left_col;
        public int LeftColumn
        {
            get
            {
                return left_col;
            }
            set
            {
                left_col = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Right Column
        /// </summary>
        int right_col;
        public int RightColumn
        {
            get
            {
                return right_col;
            }
            set
            {
                right_col = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Top Row
        /// </summary>
        int top_row;
        public int TopRow
        {
            get
            {
                return top_row;
            }
            set
            {
                top_row = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Bottom Row
        /// </summary>
        int bottom_row;
        public int BottomRow
        {
            get
            {
                return bottom_row;
            }
            set
            {
                bottom_row = value;
            }
        }

        /// <summary>
        /// Gets or sets the Excel blip
        /// </summary>
        [CLSCompliant(false)]
        public Blip Blip
        {
            get
            {
                return blip;
            }
            set
            {
                blip = value;
            }
        }

        /// <summary>
        /// Gets or sets the excel ImageData element
        /// </summary>
        [CLSCompliant(false)]
        public CT_ImageData ImageData
        {
            get
            {
                return imageData;
            }
            set
            {
                imageData = value;
            }
        }

        /// <summary>
        /// Get or sets the formula
        /// </summary>
        public String Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        /// <summary>
        /// Creates a new Instance for this class
        /// </summary>
        public ExcelPictShape()
        {
        }


        /// <summary>
        /// Initializes a new instance of the ExcelPictShape class
        /// </summary>
        /// <param name="formula">The formula text</param>
        /// <param name="blip">The excel blip</param>
        [CLSCompliant(false)]
        public ExcelPictShape(string formula, Blip blip)
        {
            this.formula = formula;
            if (blip != null)
            {
                imageData = new CT_ImageData();
                imageData.relid = "rId" + blip.Id;
                imageData.title = ""; 
                this.blip = blip;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ExcelPictShape class
        /// </summary>
        /// <param name="formula">The formula text</param>
        /// <param name="ct_clientData">The excel Data Container who stores client anchor for the ExcelPictShape</param>
        [CLSCompliant(false)]
        public ExcelPictShape(string formula, IExcelRead spread, Int16 sheetIndex, CT_ClientData ct_clientData)
        {
            this.formula = formula; 

            if (ct_clientData.ItemsElementName != null)
            {
                int index;
                double left = 0.0f;
                double top  = 0.0f;
                double right = 0.0f;
                double bottom = 0.0f;

                int leftColEu = 0;
                int leftOffEu = 0;
                int topRowEu = 0;
                int topOffEu = 0;
                int rightColEu = 0;
                int rightOffEu = 0;
                int bottomRowEu = 0;
                int bottomOffEu = 0;

                //get the anchor position
                ArrayList arrayListItemChoice = new ArrayList(ct_clientData.ItemsElementName);
                index = arrayListItemChoice.IndexOf(ItemsChoiceType8.Anchor);
                if (index != -1)
                {
                    string str = (string)ct_clientData.Items[index];

                    string[] astr = str.Split(new char[] { ',' });

                    if (astr != null && (astr.Length >= 8))
                    {
                        int.TryParse(astr[0], out leftColEu);
                        int.TryParse(astr[1], out leftOffEu);
                        int.TryParse(astr[2], out topRowEu);
                        int.TryParse(astr[3], out topOffEu);
                        int.TryParse(astr[4], out rightColEu);
                        int.TryParse(astr[5], out rightOffEu);
                        int.TryParse(astr[6], out bottomRowEu);
                        int.TryParse(astr[7], out bottomOffEu);

                        ISupportedProduct wbv = spread as ISupportedProduct;
                        bool forSpread = wbv != null && wbv.Product == SupportedProduct.SpreadWin;

                        //convert the index to twips
                        IExcelXml2 ex2 = spread as IExcelXml2;
                        if (ex2 != null)
                        {
                            if (!forSpread)
                            {
                                left = ex2.ExcelGetBasedIndexPosition(sheetIndex, leftColEu, leftOffEu, false);
                                top = ex2.ExcelGetBasedIndexPosition(sheetIndex, topRowEu, topOffEu, true);
                                right = ex2.ExcelGetBasedIndexPosition(sheetIndex, rightColEu, rightOffEu, false);
                                bottom = ex2.ExcelGetBasedIndexPosition(sheetIndex, bottomRowEu, bottomOffEu, true);
                            }
                            else
                            {
                                ex2.ExcelGetBasedIndexPosition(sheetIndex, leftColEu, leftOffEu, false);
                                ex2.ExcelGetBasedIndexPosition(sheetIndex, topRowEu, topOffEu, true);
                                ex2.ExcelGetBasedIndexPosition(sheetIndex, rightColEu, rightOffEu, false);
                                ex2.ExcelGetBasedIndexPosition(sheetIndex, bottomRowEu, bottomOffEu, true);

                            }
                        }

                        if (!forSpread)
                        {
                            this.Top = top;
                            this.Left = left;
                            this.Bottom = bottom;
                            this.Right = right;
                        }
                        else
                        {
                            this.Top_New = topRowEu;
                            this.Left_New = leftColEu;
                            this.Bottom_New = bottomRowEu;
                            this.Right_New = rightColEu;
                        }
                    }

                }
            }
        }
    }
}
