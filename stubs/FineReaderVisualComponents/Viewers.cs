/*
 * Stand-ins for the viewers of the OCR engine's visual components (an ActiveX control set that
 * can't be hosted here), as plain Windows Forms controls: the image viewer draws the current page's
 * image, the document viewer lists the pages and reads them, the text editor shows the recognized
 * text of the current page. Each has a toolbar of commands, which Locked disables; the read
 * commands raise their read event (a handler may cancel) and then progress before each page.
 */
namespace FineReaderVisualComponents
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using FREngine;

    /// <summary>
    /// What the three viewers share: the synchronizer they show, and a toolbar of commands.
    /// </summary>
    public class ViewerControl : UserControl
    {
        protected readonly ToolStrip toolbar = new ToolStrip();
        internal ComponentSynchronizer Synchronizer;

        protected ViewerControl(Control content)
        {
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(toolbar);
        }

        /// <summary>
        /// A locked viewer shows its content but runs no command.
        /// </summary>
        public bool Locked
        {
            get { return !toolbar.Enabled; }
            set { toolbar.Enabled = !value; }
        }

        protected ToolStripButton AddCommand(string text, Action command)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += (sender, e) => command();
            toolbar.Items.Add(button);
            return button;
        }
    }

    public class ImageViewer : ViewerControl
    {
        private readonly PictureBox picture;

        public event DIImageViewerEvents_OnProgressEventHandler OnProgress;
        public event DIImageViewerEvents_OnReadBlocksEventHandler OnReadBlocks;
        public event DIImageViewerEvents_OnReadPageEventHandler OnReadPage;

        public ImageViewer() : this(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom })
        {
        }

        private ImageViewer(PictureBox picture) : base(picture)
        {
            this.picture = picture;
            AddCommand("Read page", ReadPage);
        }

        /// <summary>
        /// Draws the current page's image, or nothing.
        /// </summary>
        internal void ShowPage()
        {
            FRPage page = Synchronizer.CurrentPage;
            Image previous = picture.Image;
            picture.Image = page == null ? null : Image.FromFile(page.SourceImagePath);
            if (previous != null) previous.Dispose();
        }

        private void ReadPage()
        {
            if (Synchronizer.CurrentPage == null) return;
            bool cancel = false;
            if (OnReadPage != null) OnReadPage(ref cancel);
            if (cancel) return;
            Synchronizer.ReadPages(new[] { Synchronizer.PageIndex }, percentage =>
            {
                bool stop = false;
                if (OnProgress != null) OnProgress(percentage, out stop);
                return stop;
            });
        }
    }

    public class DocumentViewer : ViewerControl
    {
        private readonly ListBox pages;
        private bool showing;

        public event DIDocumentViewerEvents_OnProgressEventHandler OnProgress;
        public event DIDocumentViewerEvents_OnReadPagesEventHandler OnReadPages;

        public DocumentViewer() : this(new ListBox { IntegralHeight = false })
        {
        }

        private DocumentViewer(ListBox pages) : base(pages)
        {
            this.pages = pages;
            AddCommand("Read", ReadPages);
            pages.SelectedIndexChanged += (sender, e) =>
            {
                if (!showing) Synchronizer.PageIndex = pages.SelectedIndex;
            };
        }

        /// <summary>
        /// Lists the document's pages and selects the current one.
        /// </summary>
        internal void ShowPages()
        {
            showing = true;
            pages.Items.Clear();
            int count = Synchronizer.Document == null ? 0 : Synchronizer.Document.Pages.Count;
            for (int i = 0; i < count; ++i) pages.Items.Add("Page " + (i + 1));
            pages.SelectedIndex = Synchronizer.PageIndex < count ? Synchronizer.PageIndex : -1;
            showing = false;
        }

        /// <summary>
        /// The read command: reads every page of the document unless a read handler cancels.
        /// </summary>
        public void ReadPages()
        {
            if (Locked || Synchronizer.Document == null) return;
            bool cancel;
            if (OnReadPages != null)
            {
                OnReadPages(out cancel);
                if (cancel) return;
            }
            int[] indices = new int[Synchronizer.Document.Pages.Count];
            for (int i = 0; i < indices.Length; ++i) indices[i] = i;
            Synchronizer.ReadPages(indices, percentage =>
            {
                bool stop = false;
                if (OnProgress != null) OnProgress(percentage, out stop);
                return stop;
            });
        }
    }

    public class TextEditor : ViewerControl
    {
        private readonly TextBox text;

        public TextEditor() : this(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both })
        {
        }

        private TextEditor(TextBox text) : base(text)
        {
            this.text = text;
            AddCommand("Copy", () => { if (text.TextLength > 0) Clipboard.SetText(text.Text); });
            Toolbar = new Toolbar(toolbar);
        }

        public Toolbar Toolbar { get; private set; }

        /// <summary>
        /// Shows the recognized text of the current page (empty before it is read).
        /// </summary>
        internal void ShowText()
        {
            FRPage page = Synchronizer.CurrentPage;
            text.Text = page == null ? "" : page.PlainText.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
    }

    /// <summary>
    /// The buttons of a viewer's toolbar.
    /// </summary>
    public class Toolbar
    {
        private readonly ToolStrip strip;

        internal Toolbar(ToolStrip strip)
        {
            this.strip = strip;
        }

        public int Count
        {
            get { return strip.Items.Count; }
        }

        public void DeleteAt(int index)
        {
            strip.Items.RemoveAt(index);
        }
    }
}
