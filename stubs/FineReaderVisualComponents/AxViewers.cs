/*
 * Stand-ins for the ActiveX wrappers of the visual components' viewers. Mono's AxHost can't host
 * ActiveX, so each wrapper is a plain control that holds its viewer; GetOcx hands the viewer to the
 * synchronizer, OcxState is kept but unused, and Locked passes through to the viewer.
 */
namespace AxFineReaderVisualComponents
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using FineReaderVisualComponents;

    public abstract class AxViewer : Control, ISupportInitialize
    {
        private readonly ViewerControl ocx;

        protected AxViewer(ViewerControl ocx)
        {
            this.ocx = ocx;
            ocx.Dock = DockStyle.Fill;
            Controls.Add(ocx);
        }

        public AxHost.State OcxState { get; set; }

        public bool Locked
        {
            get { return ocx.Locked; }
            set { ocx.Locked = value; }
        }

        public object GetOcx()
        {
            return ocx;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class AxImageViewer : AxViewer
    {
        public AxImageViewer() : base(new ImageViewer())
        {
        }
    }

    public class AxDocumentViewer : AxViewer
    {
        public AxDocumentViewer() : base(new DocumentViewer())
        {
        }
    }

    public class AxTextEditor : AxViewer
    {
        public AxTextEditor() : base(new TextEditor())
        {
        }
    }
}
