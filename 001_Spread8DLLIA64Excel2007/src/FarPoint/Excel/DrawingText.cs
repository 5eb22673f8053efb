/*
 * Holds a piece of drawing text along with its horizontal alignment, vertical alignment and
 * rotation. The constructor sets all four, and plain properties read or replace each one later. A
 * shared static default gives empty text, centered both ways, with no rotation.
 */
using System; 

namespace FarPoint.Excel
{
    public class DrawingText
    {
        string m_Text;

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        DrawingTextHorizontalAlignment m_HorizontalAlign;

        public DrawingTextHorizontalAlignment TextHorizontalAlignment
        {
            get { return m_HorizontalAlign; }
            set { m_HorizontalAlign = value; }
        }

        DrawingTextVerticalAlignment m_VertAlign;

        public DrawingTextVerticalAlignment TextVerticalAlignment
        {
            get { return m_VertAlign; }
            set { m_VertAlign = value; }
        }

        DrawingTextRotation m_Rotation;

        public DrawingTextRotation TextRotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        /// <summary>
        /// Stores each argument as given, with no checks, so a null text stays null.
        /// </summary>
        public DrawingText(string text, DrawingTextHorizontalAlignment textHorizontalAlignment, DrawingTextVerticalAlignment textVerticalAlignment, DrawingTextRotation textRotation)
        {
            this.Text = text;
            this.TextHorizontalAlignment = textHorizontalAlignment;
            this.TextVerticalAlignment = textVerticalAlignment;
            this.TextRotation = textRotation;
            
        }

        /// <summary>
        /// Every reference to Empty sees this one shared instance, so setting its properties
        /// changes what all of them see.
        /// </summary>
        public static DrawingText Empty = new DrawingText(String.Empty, DrawingTextHorizontalAlignment.Center, DrawingTextVerticalAlignment.Middle, DrawingTextRotation.None);
    }
}
