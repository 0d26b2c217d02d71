// Stand-in for Syncfusion's WinForms grid (styles and borders): holders of what the view sets; the
// grid reads the header text, format, cell type, description and text colour of a column.
using System;
using System.Drawing;

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        BackwardDiagonal
    }

    public class BrushInfo
    {
        public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
        {
            Style = style;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public GradientStyle Style { get; }
        public Color ForeColor { get; }
        public Color BackColor { get; }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// This stub declares only Solid. Syncfusion's GridBorderStyle has further styles, such as None
    /// and Dashed. The other enums here likewise hold a single member each, where Syncfusion's
    /// define several.
    /// </summary>
    public enum GridBorderStyle
    {
        Solid
    }

    public enum GridBorderWeight
    {
        Thin
    }

    public enum GridCellAppearance
    {
        Flat
    }

    public enum GridVerticalAlignment
    {
        Middle
    }

    public static class GridCellTypeName
    {
        public const string Static = "Static";
        public const string PushButton = "PushButton";
    }

    public class GridBorder
    {
        public GridBorder(GridBorderStyle style, Color color) : this(style, color, GridBorderWeight.Thin)
        {
        }

        public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight)
        {
            Style = style;
            Color = color;
            Weight = weight;
        }

        public GridBorderStyle Style { get; }
        public Color Color { get; }
        public GridBorderWeight Weight { get; }
    }

    public class GridBordersInfo
    {
        public GridBorder Right { get; set; }
        public GridBorder Bottom { get; set; }
    }

    public class GridStyleInfo
    {
        public string BaseStyle { get; set; }
        public bool ReadOnly { get; set; }
        public Syncfusion.Drawing.BrushInfo Interior { get; set; }
        public GridCellAppearance CellAppearance { get; set; }
        public string CellType { get; set; }
        public GridBordersInfo Borders { get; } = new GridBordersInfo();
        public GridVerticalAlignment VerticalAlignment { get; set; }
        public Type CellValueType { get; set; }
        public string Format { get; set; }
        public string Description { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Font GdipFont { get; set; } = System.Windows.Forms.Control.DefaultFont;
    }
}
