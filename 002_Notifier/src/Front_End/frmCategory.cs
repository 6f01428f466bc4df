/*
 * Collects a category name in a fixed-size dialog and saves it through Reminders. With no category
 * passed it adds a new one; otherwise it renames the passed object and updates it. After a save it
 * calls the owner's FireCategoriesChangedEvent and closes with OK, so the owning reminder form can
 * reload its categories. Cancel or Escape closes without saving or notifying.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Notifier;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;

namespace PayrollSys.Front_End
{
    /// <summary>Adds a reminder category (category null) or renames one, then tells the owner its categories changed.</summary>
    public class frmCategory : XtraForm
    {
        private readonly frmReminderAdd owner;
        private readonly Category category;
        internal readonly TextEdit txtName = new TextEdit { Location = new Point(110, 12), Width = 180 };
        internal readonly SimpleButton btnSave = new SimpleButton { Text = "&Save", Location = new Point(134, 44) };
        internal readonly SimpleButton btnCancel = new SimpleButton { Text = "Cancel", Location = new Point(215, 44), DialogResult = DialogResult.Cancel };

        public frmCategory(frmReminderAdd owner, Category category)
        {
            this.owner = owner;
            this.category = category;
            Text = category == null ? "Add Category" : "Edit Category";
            ClientSize = new Size(300, 78);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new LabelControl { Text = "Category name", Location = new Point(8, 15) });
            Controls.AddRange(new Control[] { txtName, btnSave, btnCancel });
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            if (category != null) txtName.Text = category.CategoryName;
            btnSave.Click += btnSave_Click;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name of only spaces counts as empty, since "   " trims to "". The dialog stays
            // open so the user can correct it.
            if (txtName.Text.Trim() == string.Empty)
            {
                XtraMessageBox.Show(this, "Please enter the Category name.", "Save Category", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Reminders reminders = new Reminders();
            if (category == null)
                reminders.AddCategory(new Category { CategoryName = txtName.Text.Trim() });
            else
            {
                // The passed category object itself is renamed before it is saved, so the caller's
                // reference holds the new name.
                category.CategoryName = txtName.Text.Trim();
                reminders.UpdateCategory(category);
            }
            // This runs only after the save has returned, so the owner reloads data that already
            // holds the change.
            owner.FireCategoriesChangedEvent();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
