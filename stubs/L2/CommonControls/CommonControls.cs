// Stand-in for the L2 front end's common controls (L2.CommonControls): the form its windows derive
// from and the colour themes.
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class SnapableForm : Form
    {
    }
}

namespace L2.CommonControls.ThemeFactory
{
    public enum ThemeType
    {
        Dark
    }

    public interface ITheme
    {
        Color RowBack { get; }
        Color RowText { get; }
        Color RowBackAlternating { get; }
        Color RowTextAlternating { get; }
        Color HeaderTextNonFilterable { get; }
    }

    public class ThemeFactory
    {
        private class DarkTheme : ITheme
        {
            public Color RowBack => Color.FromArgb(24, 24, 24);
            public Color RowText => Color.White;
            public Color RowBackAlternating => Color.FromArgb(40, 40, 40);
            public Color RowTextAlternating => Color.White;
            public Color HeaderTextNonFilterable => Color.Silver;
        }

        public ITheme GetTheme(ThemeType themeType) => new DarkTheme();
    }
}
