namespace UserPatternTrainingUtility
{
	#region Auto-Generated Code
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.openDocumentsButton = new System.Windows.Forms.Button();
            this.trainNewPatternsButton = new System.Windows.Forms.RadioButton();
            this.applyUserPatternButton = new System.Windows.Forms.RadioButton();
            this.recognizeButton = new System.Windows.Forms.Button();
            this.applyBuildInPatternsCheckBox = new System.Windows.Forms.CheckBox();
            this.selectPatternSourceFileDialogButton = new System.Windows.Forms.Button();
            this.patternSourceFileLabel = new System.Windows.Forms.Label();
            this.patternSourceFileTextBox = new System.Windows.Forms.TextBox();
            this.changeProfileLink = new System.Windows.Forms.LinkLabel();
            this.closeDocumentsButton = new System.Windows.Forms.Button();
            this.openDocumentsDialog = new System.Windows.Forms.OpenFileDialog();
            this.browsePatternDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveUserPatternDialog = new System.Windows.Forms.SaveFileDialog();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.documentsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.openPanel = new System.Windows.Forms.Panel();
            this.documentViewer = new AxFineReaderVisualComponents.AxDocumentViewer();
            this.processSplitContainer = new System.Windows.Forms.SplitContainer();
            this.optionsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.patternSplitContainer = new System.Windows.Forms.SplitContainer();
            this.otherControlsPanel = new System.Windows.Forms.Panel();
            this.componentsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.imageViewer = new AxFineReaderVisualComponents.AxImageViewer();
            this.textEditor = new AxFineReaderVisualComponents.AxTextEditor();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.documentsSplitContainer.Panel1.SuspendLayout();
            this.documentsSplitContainer.Panel2.SuspendLayout();
            this.documentsSplitContainer.SuspendLayout();
            this.openPanel.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.documentViewer)).BeginInit();
            this.processSplitContainer.Panel1.SuspendLayout();
            this.processSplitContainer.Panel2.SuspendLayout();
            this.processSplitContainer.SuspendLayout();
            this.optionsSplitContainer.Panel1.SuspendLayout();
            this.optionsSplitContainer.Panel2.SuspendLayout();
            this.optionsSplitContainer.SuspendLayout();
            this.patternSplitContainer.Panel1.SuspendLayout();
            this.patternSplitContainer.Panel2.SuspendLayout();
            this.patternSplitContainer.SuspendLayout();
            this.otherControlsPanel.SuspendLayout();
            this.componentsSplitContainer.Panel1.SuspendLayout();
            this.componentsSplitContainer.Panel2.SuspendLayout();
            this.componentsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // openDocumentsButton
            // 
            this.openDocumentsButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.openDocumentsButton.Location = new System.Drawing.Point(11, 26);
            this.openDocumentsButton.Name = "openDocumentsButton";
            this.openDocumentsButton.Size = new System.Drawing.Size(110, 22);
            this.openDocumentsButton.TabIndex = 0;
            this.openDocumentsButton.Text = "Open documents";
            this.openDocumentsButton.UseVisualStyleBackColor = true;
            this.openDocumentsButton.Click += new System.EventHandler(this.openDocumentsButton_Click);
            // 
            // trainNewPatternsButton
            // 
            this.trainNewPatternsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.trainNewPatternsButton.AutoSize = true;
            this.trainNewPatternsButton.Checked = true;
            this.trainNewPatternsButton.Enabled = false;
            this.trainNewPatternsButton.Location = new System.Drawing.Point(5, 10);
            this.trainNewPatternsButton.Name = "trainNewPatternsButton";
            this.trainNewPatternsButton.Size = new System.Drawing.Size(131, 17);
            this.trainNewPatternsButton.TabIndex = 4;
            this.trainNewPatternsButton.TabStop = true;
            this.trainNewPatternsButton.Text = "Train new user pattern";
            this.trainNewPatternsButton.UseVisualStyleBackColor = true;
            this.trainNewPatternsButton.CheckedChanged += new System.EventHandler(this.trainNewPatternsButton_CheckedChanged);
            // 
            // applyUserPatternButton
            // 
            this.applyUserPatternButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.applyUserPatternButton.AutoSize = true;
            this.applyUserPatternButton.Enabled = false;
            this.applyUserPatternButton.Location = new System.Drawing.Point(5, 27);
            this.applyUserPatternButton.Name = "applyUserPatternButton";
            this.applyUserPatternButton.Size = new System.Drawing.Size(115, 17);
            this.applyUserPatternButton.TabIndex = 3;
            this.applyUserPatternButton.TabStop = true;
            this.applyUserPatternButton.Text = "Apply user patterns";
            this.applyUserPatternButton.UseVisualStyleBackColor = true;
            this.applyUserPatternButton.CheckedChanged += new System.EventHandler(this.applyUserPatternButton_CheckedChanged);
            // 
            // recognizeButton
            // 
            this.recognizeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.recognizeButton.Enabled = false;
            this.recognizeButton.Location = new System.Drawing.Point(282, 24);
            this.recognizeButton.Name = "recognizeButton";
            this.recognizeButton.Size = new System.Drawing.Size(110, 22);
            this.recognizeButton.TabIndex = 6;
            this.recognizeButton.Text = "Recognize";
            this.recognizeButton.UseVisualStyleBackColor = true;
            this.recognizeButton.Click += new System.EventHandler(this.recognizeButton_Click);
            // 
            // applyBuildInPatternsCheckBox
            // 
            this.applyBuildInPatternsCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.applyBuildInPatternsCheckBox.AutoSize = true;
            this.applyBuildInPatternsCheckBox.Enabled = false;
            this.applyBuildInPatternsCheckBox.Location = new System.Drawing.Point(147, 11);
            this.applyBuildInPatternsCheckBox.Name = "applyBuildInPatternsCheckBox";
            this.applyBuildInPatternsCheckBox.Size = new System.Drawing.Size(126, 17);
            this.applyBuildInPatternsCheckBox.TabIndex = 5;
            this.applyBuildInPatternsCheckBox.Text = "Apply built-in patterns";
            this.applyBuildInPatternsCheckBox.UseVisualStyleBackColor = true;
            this.applyBuildInPatternsCheckBox.CheckedChanged += new System.EventHandler(this.applyBuildInPatternsCheckBox_CheckedChanged);
            // 
            // selectPatternSourceFileDialogButton
            // 
            this.selectPatternSourceFileDialogButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.selectPatternSourceFileDialogButton.Enabled = false;
            this.selectPatternSourceFileDialogButton.Location = new System.Drawing.Point(0, 28);
            this.selectPatternSourceFileDialogButton.MaximumSize = new System.Drawing.Size(22, 22);
            this.selectPatternSourceFileDialogButton.MinimumSize = new System.Drawing.Size(22, 22);
            this.selectPatternSourceFileDialogButton.Name = "selectPatternSourceFileDialogButton";
            this.selectPatternSourceFileDialogButton.Size = new System.Drawing.Size(22, 22);
            this.selectPatternSourceFileDialogButton.TabIndex = 2;
            this.selectPatternSourceFileDialogButton.Text = "...";
            this.selectPatternSourceFileDialogButton.UseVisualStyleBackColor = true;
            this.selectPatternSourceFileDialogButton.Click += new System.EventHandler(this.selectPatternSourceFileDialogButton_Click);
            // 
            // patternSourceFileLabel
            // 
            this.patternSourceFileLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.patternSourceFileLabel.AutoSize = true;
            this.patternSourceFileLabel.Enabled = false;
            this.patternSourceFileLabel.Location = new System.Drawing.Point(3, 5);
            this.patternSourceFileLabel.Name = "patternSourceFileLabel";
            this.patternSourceFileLabel.Size = new System.Drawing.Size(60, 13);
            this.patternSourceFileLabel.TabIndex = 1;
            this.patternSourceFileLabel.Text = "Pattern file:";
            // 
            // patternSourceFileTextBox
            // 
            this.patternSourceFileTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.patternSourceFileTextBox.Enabled = false;
            this.patternSourceFileTextBox.Location = new System.Drawing.Point(0, 30);
            this.patternSourceFileTextBox.Name = "patternSourceFileTextBox";
            this.patternSourceFileTextBox.Size = new System.Drawing.Size(125, 20);
            this.patternSourceFileTextBox.TabIndex = 1;
            // 
            // changeProfileLink
            // 
            this.changeProfileLink.AutoSize = true;
            this.changeProfileLink.LinkColor = System.Drawing.Color.CornflowerBlue;
            this.changeProfileLink.Location = new System.Drawing.Point(512, 29);
            this.changeProfileLink.Name = "changeProfileLink";
            this.changeProfileLink.Size = new System.Drawing.Size(103, 13);
            this.changeProfileLink.TabIndex = 10;
            this.changeProfileLink.TabStop = true;
            this.changeProfileLink.Text = "Recognition settings";
            this.changeProfileLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changeProfileLink_LinkClicked);
            // 
            // closeDocumentsButton
            // 
            this.closeDocumentsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.closeDocumentsButton.Enabled = false;
            this.closeDocumentsButton.Location = new System.Drawing.Point(396, 24);
            this.closeDocumentsButton.Name = "closeDocumentsButton";
            this.closeDocumentsButton.Size = new System.Drawing.Size(110, 22);
            this.closeDocumentsButton.TabIndex = 7;
            this.closeDocumentsButton.Text = "Close documents";
            this.closeDocumentsButton.UseVisualStyleBackColor = true;
            this.closeDocumentsButton.Click += new System.EventHandler(this.closeDocumentsButton_Click);
            // 
            // browsePatternDialog
            // 
            this.browsePatternDialog.FileName = "*.ptn";
            this.browsePatternDialog.Filter = "Patten File (*.ptn)|*.ptn";
            // 
            // saveUserPatternDialog
            // 
            this.saveUserPatternDialog.FileName = "*.ptn";
            this.saveUserPatternDialog.Filter = "Pattern file (*.ptn)|*.ptn";
            // 
            // MainSplitContainer
            //
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer.MinimumSize = new System.Drawing.Size(900, 115);
            this.MainSplitContainer.Name = "MainSplitContainer";
            // panel1
            this.MainSplitContainer.Panel1.Controls.Add(this.documentsSplitContainer);
            this.MainSplitContainer.Panel1MinSize = 125;
            // panel2
            this.MainSplitContainer.Panel2.Controls.Add(this.processSplitContainer);
            this.MainSplitContainer.Panel2MinSize = 760;
            this.MainSplitContainer.Size = new System.Drawing.Size(1092, 743);
            this.MainSplitContainer.SplitterDistance = 133;
            this.MainSplitContainer.TabIndex = 12;
            //
            // documentsSplitContainer
            //
            this.documentsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.documentsSplitContainer.IsSplitterFixed = true;
            this.documentsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.documentsSplitContainer.Name = "documentsSplitContainer";
            this.documentsSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // Panel1
            this.documentsSplitContainer.Panel1.Controls.Add(this.openPanel);
            // Panel2
            this.documentsSplitContainer.Panel2.Controls.Add(this.documentViewer);
            this.documentsSplitContainer.Size = new System.Drawing.Size(133, 743);
            this.documentsSplitContainer.SplitterDistance = 58;
            this.documentsSplitContainer.TabIndex = 10;
            // 
            // openPanel
            //
            this.openPanel.Controls.Add(this.openDocumentsButton);
            this.openPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openPanel.Location = new System.Drawing.Point(0, 0);
            this.openPanel.MinimumSize = new System.Drawing.Size(120, 50);
            this.openPanel.Name = "openPanel";
            this.openPanel.Size = new System.Drawing.Size(133, 58);
            this.openPanel.TabIndex = 0;
            // 
            // documentViewer
            // 
            this.documentViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentViewer.Enabled = true;
            this.documentViewer.Location = new System.Drawing.Point(0, 0);
            this.documentViewer.MinimumSize = new System.Drawing.Size(0, 50);
            this.documentViewer.Name = "documentViewer";
            this.documentViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("documentViewer.OcxState")));
            this.documentViewer.Size = new System.Drawing.Size(133, 681);
            this.documentViewer.TabIndex = 9;
            //
            // processSplitContainer
            //
            this.processSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.processSplitContainer.IsSplitterFixed = true;
            this.processSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.processSplitContainer.Name = "processSplitContainer";
            this.processSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // Panel1
            this.processSplitContainer.Panel1.Controls.Add(this.optionsSplitContainer);
            // Panel2
            this.processSplitContainer.Panel2.Controls.Add(this.componentsSplitContainer);
            this.processSplitContainer.Size = new System.Drawing.Size(955, 743);
            this.processSplitContainer.SplitterDistance = 58;
            this.processSplitContainer.TabIndex = 2;
            //
            // optionsSplitContainer
            //
            this.optionsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.optionsSplitContainer.MaximumSize = new System.Drawing.Size(950, 50);
            this.optionsSplitContainer.MinimumSize = new System.Drawing.Size(760, 50);
            this.optionsSplitContainer.Name = "optionsSplitContainer";
            // panel1
            this.optionsSplitContainer.Panel1.Controls.Add(this.patternSplitContainer);
            this.optionsSplitContainer.Panel1MinSize = 130;
            // panel2
            this.optionsSplitContainer.Panel2.Controls.Add(this.otherControlsPanel);
            this.optionsSplitContainer.Panel2MinSize = 625;
            this.optionsSplitContainer.Size = new System.Drawing.Size(950, 50);
            this.optionsSplitContainer.SplitterDistance = 162;
            this.optionsSplitContainer.TabIndex = 3;
            //
            // patternSplitContainer
            //
            this.patternSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patternSplitContainer.IsSplitterFixed = true;
            this.patternSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.patternSplitContainer.MaximumSize = new System.Drawing.Size(320, 50);
            this.patternSplitContainer.MinimumSize = new System.Drawing.Size(130, 50);
            this.patternSplitContainer.Name = "patternSplitContainer";
            this.patternSplitContainer.Size = new System.Drawing.Size(162, 50);
            this.patternSplitContainer.SplitterDistance = 125;
            this.patternSplitContainer.TabIndex = 0;
            // panel1
            this.patternSplitContainer.Panel1.Controls.Add(this.patternSourceFileLabel);
            this.patternSplitContainer.Panel1.Controls.Add(this.patternSourceFileTextBox);
            // panel2
            this.patternSplitContainer.Panel2.Controls.Add(this.selectPatternSourceFileDialogButton);
            //
            // otherControlsPanel
            //
            this.otherControlsPanel.Controls.Add(this.trainNewPatternsButton);
            this.otherControlsPanel.Controls.Add(this.changeProfileLink);
            this.otherControlsPanel.Controls.Add(this.applyUserPatternButton);
            this.otherControlsPanel.Controls.Add(this.applyBuildInPatternsCheckBox);
            this.otherControlsPanel.Controls.Add(this.closeDocumentsButton);
            this.otherControlsPanel.Controls.Add(this.recognizeButton);
            this.otherControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.otherControlsPanel.Location = new System.Drawing.Point(0, 0);
            this.otherControlsPanel.MaximumSize = new System.Drawing.Size(625, 50);
            this.otherControlsPanel.MinimumSize = new System.Drawing.Size(625, 50);
            this.otherControlsPanel.Name = "otherControlsPanel";
            this.otherControlsPanel.Size = new System.Drawing.Size(625, 50);
            this.otherControlsPanel.TabIndex = 2;
            //
            // componentsSplitContainer
            //
            this.componentsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.componentsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.componentsSplitContainer.Name = "componentsSplitContainer";
            // panel1
            this.componentsSplitContainer.Panel1.Controls.Add(this.imageViewer);
            // panel2
            this.componentsSplitContainer.Panel2.Controls.Add(this.textEditor);
            this.componentsSplitContainer.Size = new System.Drawing.Size(955, 681);
            this.componentsSplitContainer.SplitterDistance = 446;
            this.componentsSplitContainer.TabIndex = 1;
            // 
            // imageViewer
            // 
            this.imageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewer.Enabled = true;
            this.imageViewer.Location = new System.Drawing.Point(0, 0);
            this.imageViewer.Name = "imageViewer";
            this.imageViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("imageViewer.OcxState")));
            this.imageViewer.Size = new System.Drawing.Size(446, 681);
            this.imageViewer.TabIndex = 10;
            // 
            // textEditor
            // 
            this.textEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor.Enabled = true;
            this.textEditor.Location = new System.Drawing.Point(0, 0);
            this.textEditor.Name = "textEditor";
            this.textEditor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("textEditor.OcxState")));
            this.textEditor.Size = new System.Drawing.Size(505, 681);
            this.textEditor.TabIndex = 11;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1092, 743);
            this.Controls.Add(this.MainSplitContainer);
            this.MinimumSize = new System.Drawing.Size(900, 115);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User Patterns Training Utility";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closed += new System.EventHandler(this.MainForm_Closed);
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.ResumeLayout(false);
            this.documentsSplitContainer.Panel1.ResumeLayout(false);
            this.documentsSplitContainer.Panel2.ResumeLayout(false);
            this.documentsSplitContainer.ResumeLayout(false);
            this.openPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentViewer)).EndInit();
            this.processSplitContainer.Panel1.ResumeLayout(false);
            this.processSplitContainer.Panel2.ResumeLayout(false);
            this.processSplitContainer.ResumeLayout(false);
            this.optionsSplitContainer.Panel1.ResumeLayout(false);
            this.optionsSplitContainer.Panel2.ResumeLayout(false);
            this.optionsSplitContainer.ResumeLayout(false);
            this.patternSplitContainer.Panel1.ResumeLayout(false);
            this.patternSplitContainer.Panel1.PerformLayout();
            this.patternSplitContainer.Panel2.ResumeLayout(false);
            this.patternSplitContainer.ResumeLayout(false);
            this.otherControlsPanel.ResumeLayout(false);
            this.otherControlsPanel.PerformLayout();
            this.componentsSplitContainer.Panel1.ResumeLayout(false);
            this.componentsSplitContainer.Panel2.ResumeLayout(false);
            this.componentsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

		#region User Interface Controls
		private AxFineReaderVisualComponents.AxDocumentViewer documentViewer;
		private System.Windows.Forms.Button openDocumentsButton;
        private System.Windows.Forms.Button selectPatternSourceFileDialogButton;
        private System.Windows.Forms.Label patternSourceFileLabel;
        private System.Windows.Forms.TextBox patternSourceFileTextBox;
        private System.Windows.Forms.CheckBox applyBuildInPatternsCheckBox;
        private System.Windows.Forms.Button recognizeButton;
        private System.Windows.Forms.Button closeDocumentsButton;
        private System.Windows.Forms.OpenFileDialog openDocumentsDialog;
        private System.Windows.Forms.OpenFileDialog browsePatternDialog;
        private System.Windows.Forms.SaveFileDialog saveUserPatternDialog;
        private System.Windows.Forms.LinkLabel changeProfileLink;
        private System.Windows.Forms.RadioButton trainNewPatternsButton;
        private System.Windows.Forms.RadioButton applyUserPatternButton;
        private AxFineReaderVisualComponents.AxImageViewer imageViewer;
        private AxFineReaderVisualComponents.AxTextEditor textEditor;
		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.Panel openPanel;
		private System.Windows.Forms.SplitContainer componentsSplitContainer;
		private System.Windows.Forms.SplitContainer patternSplitContainer;
		private System.Windows.Forms.Panel otherControlsPanel;
		private System.Windows.Forms.SplitContainer documentsSplitContainer;
		private System.Windows.Forms.SplitContainer processSplitContainer;
		private System.Windows.Forms.SplitContainer optionsSplitContainer;
		#endregion

    }
	#endregion
}
