// Stand-in for DevExpress (a commercial control suite not to be had here): the editors' settings
// ("repository items"), shared by a standalone editor and a grid column's in-place editor.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class MaskProperties
    {
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; }
    }

    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            LookAndFeel = new UserLookAndFeel();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Mask = new MaskProperties();
            Buttons = new EditorButtonCollection();
        }

        public event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>
        /// These plain setters raise no Changed, unlike DevExpress, whose repository items report
        /// such changes to their editors.
        /// </summary>
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public MaskProperties Mask { get; private set; }
        public EditorButtonCollection Buttons { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public string NullText { get; set; }
        public int MaxLength { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>
        /// BeginInit holds nothing back here, so setters used between it and EndInit raise Changed
        /// at once, unlike DevExpress, which defers them until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        TextEditStyles textEditStyle;
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoExEdit : RepositoryItemTextEdit
    {
        public bool ShowIcon { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        decimal minValue, maxValue, increment = 1;
        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }
    }

    public class RepositoryItemTimeEdit : RepositoryItemTextEdit { }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public RepositoryItemDateEdit() { VistaTimeProperties = new RepositoryItemTimeEdit(); }
        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        object dataSource;
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public object DataSource { get { return dataSource; } set { dataSource = value; OnChanged(); } }
        string displayMember, valueMember;
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public Size PopupFormMinSize { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public Image Image { get; set; }
        public string Caption { get; set; }
        public bool StartLinkOnClickingEmptySpace { get; set; }
        public bool SingleClick { get; set; }
        public HorzAlignment ImageAlignment { get; set; }
        public KeyShortcut StartKey { get; set; }
        public event EventHandler Click;
        public event OpenLinkEventHandler OpenLink;

        /// <summary>What a click on the link does: the Click handlers run.</summary>
        public void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
        /// <summary>
        /// Only the OpenLink handlers run and nothing is opened, whereas DevExpress opens the link
        /// with the shell when no handler sets Handled.
        /// </summary>
        internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e) { OpenLink?.Invoke(sender, e); return e.Handled; }
    }
}
