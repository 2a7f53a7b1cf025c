// Stand-in for the controls library: the shared enums, the gradient brush description and the
// popup container, written from what src/ calls. Not the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle
    {
        Default,
        Office2003,
        Office2007,
        VS2005
    }

    public enum Office2007Theme
    {
        Blue,
        Silver,
        Black
    }

    public enum Office2007ColorScheme
    {
        Blue,
        Silver,
        Black
    }

    /// <summary>
    /// A container that hosts controls; here it is shown as an ordinary bordered child.
    /// </summary>
    public class PopupControlContainer : Panel
    {
    }
}

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        Horizontal,
        Vertical,
        Diagonal
    }

    /// <summary>
    /// A description of a background: a gradient between two colours, or one colour.
    /// </summary>
    public class BrushInfo
    {
        private readonly GradientStyle style;
        private readonly Color backColor;
        private readonly Color foreColor;

        public BrushInfo(GradientStyle style, Color backColor, Color foreColor)
        {
            this.style = style;
            this.backColor = backColor;
            this.foreColor = foreColor;
        }

        internal void Fill(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            if (style == GradientStyle.None)
            {
                using (Brush solid = new SolidBrush(backColor))
                    g.FillRectangle(solid, bounds);
                return;
            }
            float angle = style == GradientStyle.Horizontal ? 0f : style == GradientStyle.Vertical ? 90f : 45f;
            using (Brush brush = new LinearGradientBrush(bounds, backColor, foreColor, angle))
                g.FillRectangle(brush, bounds);
        }
    }
}

namespace Syncfusion.Shared
{
    // src/ imports this namespace but uses none of its types; this marker lets the import resolve.
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Windows.Forms.Tools.Enums
{
    /// <summary>The look of a split container.</summary>
    public enum Style
    {
        Default,
        Office2007,
        Metro
    }
}
