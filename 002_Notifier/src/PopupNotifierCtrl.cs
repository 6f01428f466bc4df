/*
 * Builds a new topmost window, kept off the taskbar, each time Popup is called, and places it at
 * the bottom right of the primary screen's working area. At most one window is tracked: Popup
 * first closes the previous one. Both ClosePopUp and the window's own FormClosed handler clear
 * window and IsVisible. Property values are read when Popup runs, so later changes reach only the
 * next popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupNotifier
{
    /// <summary>
    /// A borderless popup at the bottom right of the working area: a title bar with its close box, an
    /// image, the content text (a link), edit and delete images, an optional web link and a footer.
    /// Each part raises its own event with the popup's Tag.
    /// </summary>
    public class PopupNotifierCtrl : Component
    {
        public delegate void ClickPopupEventHandler(object Tag);
        public delegate void CloseEventHandler();

        public event CloseEventHandler Close;
        public event ClickPopupEventHandler ClickLink;
        public event ClickPopupEventHandler EditClick;
        public event ClickPopupEventHandler DeleteClick;
        public event ClickPopupEventHandler WebClickLink;

        public Color BorderColor { get; set; } = Color.Gray;
        public Color HeaderColor { get; set; } = Color.SteelBlue;
        public Color WebLinkColor { get; set; } = Color.Purple;
        public Font ContentFont { get; set; } = SystemFonts.DefaultFont;
        public Font TitleFont { get; set; } = SystemFonts.DefaultFont;
        public Font WebLinkFont { get; set; } = SystemFonts.DefaultFont;
        public string TitleText { get; set; }
        public string ContentText { get; set; }
        public string FooterText { get; set; }
        public string WebLinkText { get; set; }
        public bool ShowWebLink { get; set; }
        public Image Image { get; set; }
        public Image ImageDelete { get; set; }
        public Size ImageSize { get; set; } = new Size(32, 32);
        public Size ImageDeleteSize { get; set; } = new Size(16, 16);
        public Point ImagePosition { get; set; } = new Point(12, 21);
        /// <summary>
        /// This is the body size only. Popup makes the window 20 pixels taller, so the default
        /// gives a 250 by 120 window.
        /// </summary>
        public Size Size { get; set; } = new Size(250, 100);
        public Padding TextPadding { get; set; }
        public ContextMenuStrip OptionsMenu { get; set; }
        public object Tag { get; set; }

        Form window;

        public bool IsVisible { get; private set; }

        /// <summary>The window now on screen, null while hidden.</summary>
        public Form Window { get { return window; } }

        public void Popup()
        {
            // Closes any popup still on screen. Its FormClosed handler then finds window already
            // cleared and leaves the new state alone.
            ClosePopUp();
            // The handlers below capture this copy, so setting Tag after Popup does not change
            // what this window's events report.
            object tag = Tag;
            Form f = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual,
                Size = new Size(Size.Width, Size.Height + 20), BackColor = Color.White, Text = TitleText ?? string.Empty
            };
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Example: a 1920 by 1040 working area and the default 250 by 120 window give a
            // location of (1670, 920).
            f.Location = new Point(area.Right - f.Width, area.Bottom - f.Height);
            // Draws a one-pixel border. The minus one keeps the right and bottom lines inside the
            // window.
            f.Paint += (s, e) => { using (Pen pen = new Pen(BorderColor)) e.Graphics.DrawRectangle(pen, 0, 0, f.Width - 1, f.Height - 1); };

            Panel header = new Panel { Dock = DockStyle.Top, Height = 18, BackColor = HeaderColor };
            Label title = new Label { Text = TitleText, Font = TitleFont, ForeColor = Color.White, AutoSize = false, Dock = DockStyle.Fill, Name = "title" };
            Label closeBox = new Label { Text = "X", ForeColor = Color.White, Dock = DockStyle.Right, Width = 18, Cursor = Cursors.Hand, Name = "close" };
            // The popup is closed before Close is raised, so handlers already see IsVisible false
            // and Window null.
            closeBox.Click += (s, e) => { ClosePopUp(); Close?.Invoke(); };
            // The fill label is added before the right-docked close box. The close box is laid out
            // first and the label fills what remains of the header.
            header.Controls.Add(title);
            header.Controls.Add(closeBox);

            PictureBox picture = new PictureBox { Image = Image, Location = new Point(ImagePosition.X, ImagePosition.Y), Size = ImageSize, SizeMode = PictureBoxSizeMode.Zoom };
            // The text starts 8 pixels right of the image. With the defaults that is x 52, with a
            // width of 250 - 32 - 60 = 158, which leaves room for the edit and delete images.
            LinkLabel content = new LinkLabel { Text = ContentText, Font = ContentFont, Location = new Point(ImagePosition.X + ImageSize.Width + 8, 26), Size = new Size(Size.Width - ImageSize.Width - 60, 40), Name = "content" };
            content.LinkClicked += (s, e) => ClickLink?.Invoke(tag);
            PictureBox edit = new PictureBox { Image = Image, Location = new Point(Size.Width - 44, 26), Size = ImageDeleteSize, SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand, Name = "edit" };
            edit.Click += (s, e) => EditClick?.Invoke(tag);
            // Edit and delete sit 44 and 24 pixels from the right edge, so with the default
            // 16-pixel images they are 4 pixels apart.
            PictureBox delete = new PictureBox { Image = ImageDelete, Location = new Point(Size.Width - 24, 26), Size = ImageDeleteSize, SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand, Name = "delete" };
            delete.Click += (s, e) => DeleteClick?.Invoke(tag);
            LinkLabel web = new LinkLabel { Text = WebLinkText, Font = WebLinkFont, LinkColor = WebLinkColor, Location = new Point(content.Left, 70), AutoSize = true, Visible = ShowWebLink, Name = "web" };
            web.LinkClicked += (s, e) => WebClickLink?.Invoke(tag);
            Label footer = new Label { Text = FooterText, Dock = DockStyle.Bottom, Height = 18, Name = "footer" };

            f.Controls.AddRange(new Control[] { picture, content, edit, delete, web, footer, header });
            if (OptionsMenu != null) f.ContextMenuStrip = OptionsMenu;
            // A window closed by any means (the window manager's close too) is forgotten, as ClosePopUp does.
            f.FormClosed += (s, e) => { if (window == f) { window = null; IsVisible = false; } };
            // Tracking the window lets the next Popup or ClosePopUp close it, and lets Window
            // expose it.
            window = f;
            IsVisible = true;
            f.Show();
        }

        public void ClosePopUp()
        {
            // The field is cleared before Close runs, so the FormClosed handler's window == f
            // check fails and resets nothing twice. With no window shown, this call only clears
            // the flags.
            Form f = window;
            window = null;
            IsVisible = false;
            if (f != null) f.Close();
        }
    }
}
