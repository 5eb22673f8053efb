/*
 * Converts cell comments between a SpreadsheetML comments part and the workbook's note shapes.
 * ParseComment flattens a parsed part into a table from cell reference to plain text. SaveComment
 * goes the other way, turning each note shape into one comment whose text is a single formatted
 * run built by getItems. Every saved comment points at the one author in the part's author list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
    internal class CommentConverter
    {
        public const string DefaultAuthor = "SAMPLEAUTHOR";

        /// <summary>
        /// Returns null rather than an empty table when the part or its list is missing, so callers
        /// must check. Keys are cell reference strings as stored, such as "B3", and values are the
        /// comment text flattened to a plain string.
        /// </summary>
        static public Hashtable ParseComment(CT_Comments content)
        {
            if (content == null || content.commentList == null)
                return null;

            Hashtable table = new Hashtable();

            foreach (CT_Comment item in content.commentList)
            {
                if (item != null)
                {
                    string Ref = item.@ref;
                    string entry = ExcelXMLHelpers.GetStringByCT_Rst(item.text);
                    // A cell listed twice keeps the text of its last entry.
                    if (table.Contains(Ref))
                        table[Ref] = entry;
                    else
                        table.Add(Ref, entry);
                }
            }

            return table;
        }

        /// <summary>
        /// Shapes that are not notes are skipped, so an array with no notes still yields a part
        /// with the author list and an empty comment list.
        /// </summary>
        static public CT_Comments SaveComment(IExcelWrite writer, short row, ExcelShape[] shapes)
        {
            CT_Comments comments = new CT_Comments();
            comments.authors = new string[] { DefaultAuthor };
            List<CT_Comment> coEntries = new List<CT_Comment>();

            for (int i = 0; i < shapes.Length; i++)
            {
                if (!(shapes[i] is ExcelNoteShape))
                    continue;
                CT_Comment ce = new CT_Comment();
                ce.authorId = 0;
                ce.@ref = ExcelXMLHelpers.GetCellCoords(((ExcelNoteShape)shapes[i]).Row, ((ExcelNoteShape)shapes[i]).Column);
                ce.text = new CT_Rst();
                ce.text.r = getItems((ExcelNoteShape)shapes[i]);

                coEntries.Add(ce);
            }
            comments.commentList = coEntries.ToArray();

            return comments;
        }

        /// <summary>
        /// Items and ItemsElementName are parallel arrays, so each value added to fieldList must be
        /// paired with its element kind in choiceList at the same position. The order is bold,
        /// italic, underline, strike, size, colour, font name and charset; the first four and
        /// colour appear only when set.
        /// </summary>
        static private CT_RElt[] getItems(ExcelNoteShape shape)
        {
            List<CT_RElt> ret = new List<CT_RElt>();
            CT_RElt elt = new CT_RElt();
            elt.rPr = new CT_RPrElt();
            List<object> fieldList = new List<object>();
            List<ItemsChoiceType1> choiceList = new List<ItemsChoiceType1>();

            Font fo = shape.Font;
            Color co = shape.ForeColor;
            if (fo.Bold)
            {
                getValElement(fo.Bold, fieldList);
                choiceList.Add(ItemsChoiceType1.b);
            }
            if (fo.Italic)
            {
                getValElement(fo.Italic, fieldList);
                choiceList.Add(ItemsChoiceType1.i);
            }
            if (fo.Underline)
            {
                fieldList.Add(new CT_UnderlineProperty());
                choiceList.Add(ItemsChoiceType1.u);
            }
            if (fo.Strikeout)
            {
                getValElement(fo.Strikeout, fieldList);
                choiceList.Add(ItemsChoiceType1.strike);
            }
            CT_FontSize size = new CT_FontSize();
            // Sizes of 1 point or less are written as 1, so 0.5 becomes 1.
            size.val = fo.Size > 1 ? (float)fo.Size : 1;
            fieldList.Add(size);
            choiceList.Add(ItemsChoiceType1.sz);

            if (!co.IsEmpty)
            {
                //color alpha = 0的时候会有问题
                if (co.A == 0)
                {
                    co = Color.FromArgb(255, co);
                }

                CT_Color color = ExcelXMLHelpers.GetCT_ColorByColor(co);
                fieldList.Add(color);
                choiceList.Add(ItemsChoiceType1.color);
            }
            CT_FontName name = new CT_FontName();
            name.val = fo.Name;
            fieldList.Add(name);
            choiceList.Add(ItemsChoiceType1.rFont);
            CT_IntProperty charSet = new CT_IntProperty();
            charSet.val = fo.GdiCharSet;
            fieldList.Add(charSet);
            choiceList.Add(ItemsChoiceType1.charset);

            elt.rPr.Items = fieldList.ToArray();
            elt.rPr.ItemsElementName = choiceList.ToArray();
            elt.t = shape.Text;

            ret.Add(elt);
            return ret.ToArray();
        }

        static private void getValElement(bool val, List<object> toList)
        {
            CT_BooleanProperty valElement = new CT_BooleanProperty();
            valElement.val = val;
            toList.Add(valElement);
        }
    }
}
