// Stand-in for DevExpress's WinForms editors and utilities: the members ManualOrdersViewDex calls.
// A button edit holds its buttons; its view info finds the button under a point of the cell,
// the buttons sharing the cell's width from left to right.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime
    }

    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Center
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; private set; }

        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }
}

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor
    }

    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    public class EditorButton
    {
        /// <summary>
        /// Only kind, caption and image are kept; width, enabled, visible, shortcut, appearance,
        /// tool tip and tag are dropped, though DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            Utils.HorzAlignment imageAlignment, Image image, Utils.KeyShortcut shortcut, Utils.AppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Image = image;
        }

        public ButtonPredefines Kind { get; }
        public string Caption { get; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public EditorButton Button { get; set; }
    }

    public class CustomDrawButtonEventArgs : EventArgs
    {
        public EditorButton Button { get; set; }
    }

    public delegate void CustomDrawButtonEventHandler(object sender, CustomDrawButtonEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    using Controls;

    public class RepositoryItem
    {
        public string Name { get; set; }

        public event EventHandler Click;
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }

        /// <summary>
        /// Nothing in this stub raises this event or Click, unlike DevExpress, which raises them as
        /// buttons are drawn and clicked.
        /// </summary>
        public event CustomDrawButtonEventHandler CustomDrawButton;
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using Controls;
    using Repository;

    public class BaseEditViewInfo
    {
    }

    public class EditorButtonObjectInfoArgs
    {
        internal EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private readonly RepositoryItemButtonEdit _item;
        private readonly Size _size;

        internal ButtonEditViewInfo(RepositoryItemButtonEdit item, Size size)
        {
            _item = item;
            _size = size;
        }

        /// <summary>
        /// The button under a point given relative to the cell, or null.
        /// </summary>
        public EditorButtonObjectInfoArgs ButtonInfoByPoint(Point point)
        {
            if (_item.Buttons.Count == 0 || point.X < 0 || point.Y < 0 || point.X >= _size.Width || point.Y >= _size.Height) return null;
            // DevExpress places buttons by their own widths; here the cell is split evenly, so
            // width 90, three buttons and X 45 give 45*3/90 = 1, the second button.
            return new EditorButtonObjectInfoArgs(_item.Buttons[point.X * _item.Buttons.Count / _size.Width]);
        }
    }
}
