// Stand-in for DevExpress (a commercial control suite not to be had here): its forms, message box
// and editors, each over the Windows Forms control that does the same work.
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class XtraForm : Form
    {
        public XtraForm() { LookAndFeel = new UserLookAndFeel(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Each overload opens a plain Windows Forms message box. DevExpress shows its own skinned
        /// message form instead.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); AutoSize = true; }
        public AppearanceObject Appearance { get; private set; }
        LabelAutoSizeMode autoSizeMode;
        public LabelAutoSizeMode AutoSizeMode { get { return autoSizeMode; } set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; } }
        BorderStyles borderStyle;
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); LookAndFeel = new UserLookAndFeel(); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public new ImageLocation ImageLocation { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); LookAndFeel = new UserLookAndFeel(); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        BorderStyles borderStyle;
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The value every editor shares, raised as EditValueChanging before and EditValueChanged after a change.</summary>
    internal static class EditValues
    {
        public static bool Same(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            if (Integral(a) && Integral(b)) return Convert.ToInt64(a) == Convert.ToInt64(b);
            return a.ToString() == b.ToString() && a.GetType() == b.GetType();
        }

        static bool Integral(object o)
        {
            Type t = o.GetType();
            return t.IsEnum || t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte);
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties)
        {
            propertiesItem = properties;
            properties.Changed += (s, e) => ApplyProperties();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }
        readonly RepositoryItemTextEdit propertiesItem;
        public RepositoryItemTextEdit Properties { get { return propertiesItem; } }
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Nothing in TextEdit raises this when text is typed or EditValue is set. Only
        /// RaiseChanging fires it. DevExpress raises it before each change and lets a handler
        /// cancel it.
        /// </summary>
        public event ChangingEventHandler EditValueChanging;

        protected virtual void ApplyProperties()
        {
            if (Properties.MaxLength > 0) MaxLength = Properties.MaxLength;
            ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
        }

        /// <summary>
        /// This gives back the text as a string, so a number or date assigned here returns as its
        /// ToString text. DevExpress hands back the object that was assigned.
        /// </summary>
        public virtual object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal bool RaiseChanging(ChangingEventArgs e) { EditValueChanging?.Invoke(this, e); return !e.Cancel; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>A link with optional editor buttons; a click on the link opens it unless an OpenLink handler says it is handled.</summary>
    public class HyperLinkEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Padding = Padding.Empty, Margin = Padding.Empty };

        public HyperLinkEdit() : base(new RepositoryItemHyperLinkEdit())
        {
            Controls.Add(buttonPanel);
            Properties.Buttons.Changed += (s, e) => BuildButtons();
            ForeColor = Color.Blue;
        }

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        public event OpenLinkEventHandler OpenLink;
        public event ButtonPressedEventHandler ButtonClick;

        void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton button in Properties.Buttons)
            {
                EditorButton editorButton = button;
                Button b = new Button { Text = button.Caption, Visible = button.Visible, AutoSize = true, Height = Height, Margin = Padding.Empty, Tag = button };
                button.Changed += (s, e) => b.Visible = editorButton.Visible;
                b.Click += (s, e) => PerformButtonClick(editorButton);
                buttonPanel.Controls.Add(b);
            }
        }

        public void PerformButtonClick(EditorButton button) { ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button)); }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ForeColor = Properties.TextEditStyle == TextEditStyles.Standard ? SystemColors.WindowText : Color.Blue;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.TextEditStyle != TextEditStyles.Standard)
                PerformOpenLink();
        }

        public void PerformOpenLink()
        {
            OpenLinkEventArgs args = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, args);
            if (!args.Handled && !string.IsNullOrEmpty(Convert.ToString(args.EditValue)))
                Process.Start(new ProcessStartInfo(Convert.ToString(args.EditValue)) { UseShellExecute = true });
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.Changed += (s, e) => { if (Properties.Caption != null) Text = Properties.Caption; };
            AutoSize = true;
        }
        public RepositoryItemCheckEdit Properties { get; private set; }
        public object EditValue { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
    }

    /// <summary>A number within MinValue and MaxValue (no limit when both are equal) that moves by Increment.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit();
            Properties.Changed += (s, e) => ApplyLimits();
            ApplyLimits();
        }
        public RepositoryItemSpinEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;

        void ApplyLimits()
        {
            bool limited = Properties.MinValue != Properties.MaxValue;
            Minimum = limited ? Properties.MinValue : decimal.MinValue;
            Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
            Increment = Properties.Increment;
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A date; EditValue is null while no date is chosen (the box unticked). A new date keeps the time of day held.</summary>
    public class DateEdit : DateTimePicker
    {
        bool setting;
        DateTime? value;

        public DateEdit()
        {
            Properties = new RepositoryItemDateEdit();
            Format = DateTimePickerFormat.Short;
            ShowCheckBox = true;
            Checked = false;
        }

        public RepositoryItemDateEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;

        /// <summary>The date held, none while the box is unticked (Mono raises no ValueChanged when a user unticks it).</summary>
        DateTime? Held { get { return Checked ? value ?? Value : (DateTime?)null; } }

        public object EditValue
        {
            get { return Held; }
            set { Set(value == null || value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value)); }
        }

        public DateTime DateTime
        {
            get { return Held ?? DateTime.MinValue; }
            set { Set(value); }
        }

        void Set(DateTime? newValue)
        {
            setting = true;
            value = newValue;
            Checked = newValue.HasValue;
            if (newValue.HasValue && newValue.Value >= MinDate && newValue.Value <= MaxDate) Value = newValue.Value;
            setting = false;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (setting) return;
            Set(Checked ? Value.Date + (value ?? Value).TimeOfDay : (DateTime?)null);
        }
    }

    /// <summary>A time of day; a new time keeps the date held.</summary>
    public class TimeEdit : DateTimePicker
    {
        bool setting;
        DateTime time = DateTime.Today;

        public TimeEdit()
        {
            Properties = new RepositoryItemTimeEdit();
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }

        public RepositoryItemTimeEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;

        public DateTime Time
        {
            get { return time; }
            set
            {
                setting = true;
                time = value;
                if (value >= MinDate && value <= MaxDate) Value = value;
                setting = false;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return time; }
            set { if (value != null && value != DBNull.Value) Time = Convert.ToDateTime(value); }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (!setting) Time = time.Date + Value.TimeOfDay;
        }
    }

    /// <summary>
    /// Lists Properties.DataSource by DisplayMember; EditValue is the chosen row's ValueMember. Every change of
    /// EditValue raises EditValueChanging first, whose handler may change NewValue.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        object editValue;
        bool syncing;
        IBindingList watched;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit();
            Properties.Changed += (s, e) => Bind();
        }

        public RepositoryItemLookUpEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        void Bind()
        {
            syncing = true;
            if (DisplayMember != (Properties.DisplayMember ?? "")) DisplayMember = Properties.DisplayMember;
            if (ValueMember != (Properties.ValueMember ?? "")) ValueMember = Properties.ValueMember;
            if (!ReferenceEquals(DataSource, Properties.DataSource))
            {
                if (watched != null) watched.ListChanged -= List_Changed;
                DataSource = Properties.DataSource;
                watched = Properties.DataSource as IBindingList;
                if (watched != null) watched.ListChanged += List_Changed;
            }
            syncing = false;
            Show(editValue);
        }

        void List_Changed(object sender, ListChangedEventArgs e) { BeginInvokeShow(); }

        void BeginInvokeShow()
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)(() => Show(editValue)));
            else Show(editValue);
        }

        /// <summary>The index of the row holding the edit value, or -1.</summary>
        public int ItemIndex
        {
            get
            {
                for (int i = 0; i < Items.Count; i++)
                    if (EditValues.Same(RowValue(i), editValue)) return i;
                return -1;
            }
            set { if (value >= 0 && value < Items.Count) EditValue = RowValue(value); }
        }

        object RowValue(int index)
        {
            return string.IsNullOrEmpty(ValueMember) ? Items[index] : FilterItemOnProperty(Items[index], ValueMember);
        }

        void Show(object value)
        {
            syncing = true;
            int index = -1;
            for (int i = 0; i < Items.Count; i++)
                if (EditValues.Same(RowValue(i), value)) { index = i; break; }
            if (SelectedIndex != index && index < Items.Count) SelectedIndex = index;
            syncing = false;
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditValues.Same(editValue, value) && (editValue == null) == (value == null)) { Show(editValue); return; }
                ChangingEventArgs args = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel) { Show(editValue); return; }
                editValue = args.NewValue;
                Show(editValue);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A row the user picks becomes the edit value: from the list, or (Mono commits neither) by the keys or the wheel.</summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            Commit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Commit();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Commit();
        }

        void Commit()
        {
            if (SelectedIndex >= 0) EditValue = RowValue(SelectedIndex);
        }

        /// <summary>
        /// The list moving its current row does not change the edit value: the row holding it is shown again,
        /// once a user's pick (which Mono commits after this event) has had its turn.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing && SelectedIndex != ItemIndex) BeginInvokeShow();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            Show(editValue);
        }
    }
}
