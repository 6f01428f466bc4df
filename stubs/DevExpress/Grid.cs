// Stand-in for DevExpress (a commercial control suite not to be had here): the data grid, shown
// through a Windows Forms DataGridView that lists the visible columns of the grid's main view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class NavigatorButton { public bool Visible { get; set; } }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
    }

    public class GridEmbeddedNavigator { public NavigatorButtons Buttons { get; } = new NavigatorButtons(); }

    /// <summary>Shows the visible columns of MainView over DataSource; a lookup column shows the looked-up name.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Table);
            LookAndFeel = new UserLookAndFeel();
            EmbeddedNavigator = new GridEmbeddedNavigator();
            RepositoryItems = new List<RepositoryItem>();
            ViewCollection = new List<BaseView>();
            Table.DataError += (s, e) => e.ThrowException = false;
            Table.CellFormatting += Table_CellFormatting;
            Table.CellContentClick += (s, e) => { GridView view = MainView as GridView; if (view != null && e.RowIndex >= 0) view.CellClicked(e.RowIndex, e.ColumnIndex); };
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public GridEmbeddedNavigator EmbeddedNavigator { get; private set; }
        public bool UseEmbeddedNavigator { get; set; }
        public List<RepositoryItem> RepositoryItems { get; private set; }
        public List<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; Build(); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Build(); }
        }

        public void BeginInit() { }
        public void EndInit() { Build(); }

        /// <summary>A lookup column shows the DisplayMember of the lookup row whose ValueMember holds the cell's value.</summary>
        void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = Table.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItemLookUpEdit lookup = column == null ? null : column.ColumnEdit as RepositoryItemLookUpEdit;
            System.Collections.IList rows = lookup == null ? null : ListBindingHelper.GetList(lookup.DataSource) as System.Collections.IList;
            if (rows == null || e.Value == null) return;
            foreach (object row in rows)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                if (XtraEditors.EditValues.Same(properties[lookup.ValueMember].GetValue(row), e.Value))
                {
                    e.Value = Convert.ToString(properties[lookup.DisplayMember].GetValue(row));
                    e.FormattingApplied = true;
                    return;
                }
            }
        }

        internal void Build()
        {
            GridView view = mainView as GridView;
            Table.Columns.Clear();
            if (view == null) return;
            foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn shown;
                if (column.ColumnEdit is RepositoryItemHyperLinkEdit)
                    shown = new DataGridViewLinkColumn();
                else
                    shown = new DataGridViewTextBoxColumn();
                shown.DataPropertyName = column.FieldName;
                shown.HeaderText = column.Caption;
                shown.Name = column.Name ?? column.FieldName;
                shown.Tag = column;
                if (column.Width > 0) shown.Width = column.Width;
                Table.Columns.Add(shown);
                DataGridViewLinkColumn link = shown as DataGridViewLinkColumn;
                // Every link cell shows the same text: the editor's Caption, or else the column
                // caption. DevExpress shows the cell's own value when Caption is empty.
                if (link != null) { link.Text = ((RepositoryItemHyperLinkEdit)column.ColumnEdit).Caption ?? column.Caption; link.UseColumnTextForLinkValue = true; }
            }
            if (!ReferenceEquals(Table.DataSource, dataSource)) Table.DataSource = dataSource;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsFilter
    {
        public bool AllowAutoFilter { get; set; }
        public bool AllowFilter { get; set; }
    }

    public class GridColumn
    {
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsFilter();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            Summary = new List<GridSummaryItem>();
        }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// This is independent of Visible here, and its default is 0. In DevExpress, setting a
        /// VisibleIndex of 0 or more shows the column, and a new column starts at -1.
        /// </summary>
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public List<GridSummaryItem> Summary { get; private set; }
        public GridSummaryItem SummaryItem { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { if (GridControl != null) GridControl.Build(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>
    /// These options are only stored. The table never shows a group panel, footer, auto-filter row
    /// or row indicator. DevExpress draws each one that is switched on.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
    }

    public class GridOptionsBehavior
    {
        /// <summary>
        /// The default is false here, and the table stays read-only whatever this holds. In
        /// DevExpress a view is editable by default.
        /// </summary>
        public bool Editable { get; set; }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new List<GridColumn>();
            OptionsView = new GridOptionsView();
            OptionsSelection = new GridOptionsSelection();
            OptionsBehavior = new GridOptionsBehavior();
        }

        public List<GridColumn> Columns { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public int FixedLineWidth { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string PreviewFieldName { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>
        /// Raised here only when a cell's content is clicked. DevExpress raises it for each cell it
        /// shows or edits.
        /// </summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>The row of the current cell, or -1.</summary>
        public int FocusedRowHandle
        {
            // With no current cell this gives -1. DevExpress gives GridControl.InvalidRowHandle.
            get { return GridControl == null || GridControl.Table.CurrentCell == null ? -1 : GridControl.Table.CurrentCell.RowIndex; }
            set { if (GridControl != null && value >= 0 && value < GridControl.Table.Rows.Count && GridControl.Table.Columns.Count > 0) GridControl.Table.CurrentCell = GridControl.Table.Rows[value].Cells[0]; }
        }

        public object GetRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Table.Rows.Count) return null;
            return GridControl.Table.Rows[rowHandle].DataBoundItem;
        }

        /// <summary>A click on a cell: the editor the CustomRowCellEdit handlers choose (else the column's) takes the click.</summary>
        internal void CellClicked(int row, int columnIndex)
        {
            GridColumn column = (GridColumn)GridControl.Table.Columns[columnIndex].Tag;
            FocusedRowHandle = row;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(row, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            RepositoryItemHyperLinkEdit link = e.RepositoryItem as RepositoryItemHyperLinkEdit;
            if (link != null) link.RaiseClick(this);
        }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { CustomizationCaption, CustomizationGap, FindControlFindButton, MenuColumnSortAscending }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        /// <summary>
        /// This gives the enum member's name. DevExpress gives the localized text for the id.
        /// </summary>
        public virtual string GetLocalizedString(GridStringId id)
        {
            return id.ToString();
        }
    }
}
