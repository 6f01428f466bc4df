// Stand-in for DevExpress (a commercial control suite not to be had here): appearance, look-and-feel
// and formatting types. They hold what the Notifier's designer code sets; where Windows Forms has no
// counterpart they change nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public event EventHandler Changed;
        Font font;
        Color backColor, foreColor;
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Setting BackColor leaves Options.UseBackColor as it was, and ForeColor likewise leaves
        /// UseForeColor, unlike DevExpress, where assigning such a colour also turns its Use option
        /// on.
        /// </summary>
        public Color BackColor { get { return backColor; } set { backColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        /// <summary>Gives a control this appearance's font and colours.</summary>
        internal void ApplyTo(Control control)
        {
            if (font != null) control.Font = font;
            if (!backColor.IsEmpty && backColor.A == 255) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { LookAndFeel = new UserLookAndFeel(); }
        public DefaultLookAndFeel(IContainer container) : this() { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }
}
