/*
 * Holds a cell border as five independent slots: left, top, right, bottom and an all-sides slot.
 * Each slot has a nullable color and a nullable style, and null means unset. The named properties
 * each read and write one slot through the private Side index, so every slot must exist before
 * use, which the Border constructor ensures. ComposeStyle layers one border over another by
 * filling only unset values, Equals compares two borders with a shortcut on the all-sides slot,
 * and Clone gives each copy its own slot objects.
 */
using System;
using System.Drawing;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// One side's color and style; both stay null until set, and the Is...Set checks on Border read
    /// null as unset.
    /// </summary>
    internal class BorderSide
{
    private Color? _color;
    private SpreadBorderStyle? _style;

    public BorderSide()
    {

    }
    public BorderSide(Color? color, SpreadBorderStyle? style)
    {
        _color = color;
        _style = style;
    }

    public Color? Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
        }
    }

    public SpreadBorderStyle? Style
    {
        get
        {
            return _style;
        }
        set
        {
            _style = value;
        }
    }
}

internal class Border : ICloneable
{
    /// <summary>
    /// Indexes into _sides; the values 0 to 4 match the five array slots, and ALL backs BorderColor
    /// and BorderStyle.
    /// </summary>
    private enum Side
    {
        Left = 0,
        TOP = 1,
        RIGHT = 2,
        BOTTOM = 3,
        ALL = 4
    }

    /// <summary>
    /// Five slots, one per Side value; the array length has to stay in step with the enum or the
    /// properties index out of range.
    /// </summary>
    private BorderSide[] _sides = new BorderSide[5];

    /// <summary>
    /// Fills every slot so the properties never dereference a null BorderSide.
    /// </summary>
    public Border()
    {
        for (int i = 0; i < _sides.Length; i++)
        {
            _sides[i] = new BorderSide();
        }
    }

    public Color? LeftColor
    {
        get
        {
            return _sides[(int)Side.Left].Color;
        }
        set
        {
            _sides[(int)Side.Left].Color = value;
        }
    }

    public Color? TopColor
    {
        get
        {
            return _sides[(int)Side.TOP].Color;
        }
        set
        {
            _sides[(int)Side.TOP].Color = value;
        }
    }

    public Color? RightColor
    {
        get
        {
            return _sides[(int)Side.RIGHT].Color;
        }
        set
        {
            _sides[(int)Side.RIGHT].Color = value;
        }
    }

    public Color? BottomColor
    {
        get
        {
            return _sides[(int)Side.BOTTOM].Color;
        }
        set
        {
            _sides[(int)Side.BOTTOM].Color = value;
        }
    }

    public Color? BorderColor
    {
        get
        {
            return _sides[(int)Side.ALL].Color;
        }
        set
        {
            _sides[(int)Side.ALL].Color = value;
        }
    }

    public SpreadBorderStyle? LeftStyle
    {
        get
        {
            return _sides[(int)Side.Left].Style;
        }
        set
        {
            _sides[(int)Side.Left].Style = value;
        }
    }

    public SpreadBorderStyle? TopStyle
    {
        get
        {
            return _sides[(int)Side.TOP].Style;
        }
        set
        {
            _sides[(int)Side.TOP].Style = value;
        }
    }

    public SpreadBorderStyle? RightStyle
    {
        get
        {
            return _sides[(int)Side.RIGHT].Style;
        }
        set
        {
            _sides[(int)Side.RIGHT].Style = value;
        }
    }

    public SpreadBorderStyle? BottomStyle
    {
        get
        {
            return _sides[(int)Side.BOTTOM].Style;
        }
        set
        {
            _sides[(int)Side.BOTTOM].Style = value;
        }
    }

    public SpreadBorderStyle? BorderStyle
    {
        get
        {
            return _sides[(int)Side.ALL].Style;
        }
        set
        {
            _sides[(int)Side.ALL].Style = value;
        }
    }

    public override bool Equals(object obj)
    {

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        Border b = obj as Border;
        if (b == null)
        {
            return false;
        }

        // Shortcut: when both borders have a non-null all-sides color and style and these match,
        // the borders are equal whatever their single sides hold. For example, two borders that
        // both have all-sides red and thin but different left colors compare equal.
        if (b.BorderColor != null && BorderColor != null && b.BorderColor == BorderColor && b.BorderStyle != null && BorderStyle != null && b.BorderStyle == BorderStyle)
        {
            return true;
        }

        // Otherwise the four single sides decide. Lifted nullable comparison treats two nulls as
        // equal and treats null against a value as different. The all-sides slot is not compared
        // on this path.
        if (LeftColor != b.LeftColor || LeftStyle != b.LeftStyle || TopColor != b.TopColor || TopStyle != b.TopStyle || RightColor != b.RightColor || RightStyle != b.RightStyle || BottomColor != b.BottomColor || BottomStyle != b.BottomStyle)
        {
            return false;
        }
        return true;
    }

     /// <summary>
     /// True once any of the ten values, in any slot, holds a non-null value.
     /// </summary>
     internal bool IsSet()
    {
        return IsBorderColorSet() || IsBorderStyleSet() || IsBottomColorSet() || IsBottomStyleSet() || IsLeftColorSet() || IsLeftStyleSet() || IsRightColorSet() || IsRightStyleSet() ||  IsTopColorSet() || IsTopStyleSet();
    }

    internal bool IsBorderColorSet()
    {
        return BorderColor != null;
    }

    internal bool IsBorderStyleSet() 
    {
        return BorderStyle != null;
    }

    internal bool IsBottomColorSet() 
    {
        return BottomColor != null;
    }

    internal bool IsBottomStyleSet() 
    {
        return BottomStyle != null;
    }

    internal bool IsLeftColorSet() 
    {
        return LeftColor != null;
    }

    internal bool IsLeftStyleSet() 
    {
        return LeftStyle != null;
    }

    internal bool IsRightColorSet() 
    {
        return RightColor != null;
    }

    internal bool IsRightStyleSet() 
    {
        return RightStyle != null;
    }

    internal bool IsTopColorSet() 
    {
        return TopColor != null;
    }

    internal bool IsTopStyleSet() 
    {
        return TopStyle != null;
    }

    /// <summary>
    /// Merges b into this border without overwriting. Each of the ten values is copied from b only
    /// where this border's value is null and b's is not, so values already set here win. A null b
    /// leaves this border unchanged. Example: this border has TopStyle set and TopColor null, while
    /// b has both; after the call TopStyle keeps its value and TopColor comes from b.
    /// </summary>
    internal void ComposeStyle(Border b)
    {
        if (b != null)
        {
            if (!IsBorderColorSet() && b.IsBorderColorSet())
            {
                BorderColor = b.BorderColor;
            }
            if (!IsBorderStyleSet() && b.IsBorderStyleSet())
            {
                BorderStyle = b.BorderStyle;
            }
            if (!IsBottomColorSet() && b.IsBottomColorSet())
            {
                BottomColor = b.BottomColor;
            }
            if (!IsBottomStyleSet() && b.IsBottomStyleSet())
            {
                BottomStyle = b.BottomStyle;
            }
            if (!IsLeftColorSet() && b.IsLeftColorSet())
            {
                LeftColor = b.LeftColor;
            }
            if (!IsLeftStyleSet() && b.IsLeftStyleSet())
            {
                LeftStyle = b.LeftStyle;
            }
            if (!IsRightColorSet() && b.IsRightColorSet())
            {
                RightColor = b.RightColor;
            }
            if (!IsRightStyleSet() && b.IsRightStyleSet())
            {
                RightStyle = b.RightStyle;
            }
            if (!IsTopColorSet() && b.IsTopColorSet())
            {
                TopColor = b.TopColor;
            }
            if (!IsTopStyleSet() && b.IsTopStyleSet())
            {
                TopStyle = b.TopStyle;
            }
        }
    }

    /// <summary>
    /// Builds a fresh BorderSide for each slot, replacing the ones the constructor made, so edits
    /// on the clone never reach the source's sides. Color and style are nullable value types, so
    /// they are copied by value.
    /// </summary>
    public object Clone()
    {
        Border clone = new Border();
        for (int i = 0; i < clone._sides.Length; i++)
        {
            clone._sides[i] = new BorderSide(_sides[i].Color, _sides[i].Style);
        }
        return clone;
    }
}

}
