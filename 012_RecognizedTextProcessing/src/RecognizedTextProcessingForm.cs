/*
 * A Windows Forms window that loads the recognition engine when Go is clicked, reads the sample
 * image Demo.tif, and walks the result: pages, then blocks, then table cells, then paragraphs,
 * characters and words. Five integer counters are shared by these methods. ClearStatistics zeroes
 * them, the CalculateStatistics methods add to them, and displayStatistics writes them into the
 * result labels. The engine must be loaded before ProcessImage runs, and it is unloaded after
 * every run, even a failed one.
 */
namespace RecognizedTextProcessing
{
	class RecognizedTextProcessingForm:System.Windows.Forms.Form
	{

	#region Windows Form Designer generated code
		/// <summary>
		/// Go and CloseButton are assigned through their properties, so their click handlers get
		/// attached here. AcceptButton makes Enter act like a click on Go.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void  InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Go = new System.Windows.Forms.Button();
			this.Description = new System.Windows.Forms.Label();
			this.Status = new System.Windows.Forms.StatusBar();
			this.CloseButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelAllWords = new System.Windows.Forms.Label();
			this.labelAllSymbols = new System.Windows.Forms.Label();
			this.labelNotDictionaryWords = new System.Windows.Forms.Label();
			this.labelSuspiciosSymbols = new System.Windows.Forms.Label();
			this.labelUnrecognizedSymbols = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//Go
			//
			this.Go.BackColor = System.Drawing.SystemColors.Control;
			this.Go.Cursor = System.Windows.Forms.Cursors.Default;
			this.Go.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Go.Location = new System.Drawing.Point(184, 9);
			this.Go.Name = "Go";
			this.Go.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Go.Size = new System.Drawing.Size(93, 27);
			this.Go.TabIndex = 0;
			this.Go.Text = "Go";
			//
			//Description
			//
			this.Description.BackColor = System.Drawing.SystemColors.Control;
			this.Description.Cursor = System.Windows.Forms.Cursors.Default;
			this.Description.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Description.Location = new System.Drawing.Point(8, 9);
			this.Description.Name = "Description";
			this.Description.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Description.Size = new System.Drawing.Size(160, 55);
			this.Description.TabIndex = 2;
			this.Description.Text = "Click Go to\r\n1. Open image file Demo.tif\r\n2. Read it\r\n3. Calculate statistics";
			//
			//Status
			//
			this.Status.Location = new System.Drawing.Point(0, 223);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(288, 22);
			this.Status.TabIndex = 3;
			//
			//CloseButton
			//
			this.CloseButton.Location = new System.Drawing.Point(184, 42);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(93, 27);
			this.CloseButton.TabIndex = 4;
			this.CloseButton.Text = "Exit";
			//
			//groupBox1
			//
			this.groupBox1.Controls.Add(this.labelAllWords);
			this.groupBox1.Controls.Add(this.labelAllSymbols);
			this.groupBox1.Controls.Add(this.labelNotDictionaryWords);
			this.groupBox1.Controls.Add(this.labelSuspiciosSymbols);
			this.groupBox1.Controls.Add(this.labelUnrecognizedSymbols);
			this.groupBox1.Location = new System.Drawing.Point(8, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 136);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Results:";
			//
			//labelAllWords
			//
			this.labelAllWords.Location = new System.Drawing.Point(8, 87);
			this.labelAllWords.Name = "labelAllWords";
			this.labelAllWords.Size = new System.Drawing.Size(256, 23);
			this.labelAllWords.TabIndex = 0;
			this.labelAllWords.Text = "All words";
			//
			//labelAllSymbols
			//
			this.labelAllSymbols.Location = new System.Drawing.Point(8, 16);
			this.labelAllSymbols.Name = "labelAllSymbols";
			this.labelAllSymbols.Size = new System.Drawing.Size(256, 23);
			this.labelAllSymbols.TabIndex = 1;
			this.labelAllSymbols.Text = "All symbols";
			//
			//labelNotDictionaryWords
			//
			this.labelNotDictionaryWords.Location = new System.Drawing.Point(8, 110);
			this.labelNotDictionaryWords.Name = "labelNotDictionaryWords";
			this.labelNotDictionaryWords.Size = new System.Drawing.Size(256, 24);
			this.labelNotDictionaryWords.TabIndex = 15;
			this.labelNotDictionaryWords.Text = "Non-dictionary words";
			//
			//labelSuspiciosSymbols
			//
			this.labelSuspiciosSymbols.Location = new System.Drawing.Point(8, 39);
			this.labelSuspiciosSymbols.Name = "labelSuspiciosSymbols";
			this.labelSuspiciosSymbols.Size = new System.Drawing.Size(256, 24);
			this.labelSuspiciosSymbols.TabIndex = 11;
			this.labelSuspiciosSymbols.Text = "Suspicious symbols:";
			//
			//labelUnrecognizedSymbols
			//
			this.labelUnrecognizedSymbols.Location = new System.Drawing.Point(8, 63);
			this.labelUnrecognizedSymbols.Name = "labelUnrecognizedSymbols";
			this.labelUnrecognizedSymbols.Size = new System.Drawing.Size(256, 24);
			this.labelUnrecognizedSymbols.TabIndex = 12;
			this.labelUnrecognizedSymbols.Text = "Unrecognized symbols";
			//
			//RecognizedTextProcessingForm
			//
			this.AcceptButton = this.Go;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			
			this.ClientSize = new System.Drawing.Size(288, 245);
			
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.Status);
			this.Controls.Add(this.Go);
			this.Controls.Add(this.Description);
			this.Location = new System.Drawing.Point(5, 25);
			this.Name = "RecognizedTextProcessingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RecognizedTextProcessing";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		public System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.Button _Go;
		/// <summary>
		/// The setter detaches Go_Click from the old button before attaching it to the new one, so
		/// each assigned button has the handler exactly once.
		/// </summary>
		public virtual System.Windows.Forms.Button Go
		{
			get
			{
				return _Go;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_Go != null)
				{
					_Go.Click -= Go_Click;
				}
				_Go = value;
				if (_Go != null)
				{
					_Go.Click += Go_Click;
				}
			}
		}
		
		public System.Windows.Forms.Label Description;
		internal System.Windows.Forms.StatusBar Status;
		internal System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.Label labelAllWords;
		internal System.Windows.Forms.Label labelAllSymbols;
		internal System.Windows.Forms.Label labelNotDictionaryWords;
		internal System.Windows.Forms.Label labelSuspiciosSymbols;
		internal System.Windows.Forms.Label labelUnrecognizedSymbols;
		private System.Windows.Forms.Button _CloseButton;
		/// <summary>
		/// Works like Go: Close_Click is moved from the old button to the new one.
		/// </summary>
		internal virtual System.Windows.Forms.Button CloseButton
		{
			get
			{
				return _CloseButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_CloseButton != null)
				{
					_CloseButton.Click -= Close_Click;
				}
				_CloseButton = value;
				if (_CloseButton != null)
				{
					_CloseButton.Click += Close_Click;
				}
			}
		}
	#endregion
		
		/// <summary>
		/// Creates a new form when none exists or the stored one is disposed. The flag makes the
		/// constructor store itself as the default instance.
		/// </summary>
		public static RecognizedTextProcessingForm DefInstance
		{
			get
			{
				if (m_vb6FormDefInstance == null || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new RecognizedTextProcessingForm();
					m_InitializingDefInstance = false;
				}
				return m_vb6FormDefInstance;
			}
			set
			{
				m_vb6FormDefInstance = value;
			}
		}
		private static RecognizedTextProcessingForm m_vb6FormDefInstance;
		private static bool m_InitializingDefInstance;

		[System.STAThread]
		public static void Main()
		{
			System.Windows.Forms.Application.Run(new RecognizedTextProcessingForm());
		}
		
		/// <summary>
		/// The instance becomes the default only when DefInstance is creating it, or when this
		/// class declares the assembly's entry point. Main's form qualifies under the second rule.
		/// </summary>
		public RecognizedTextProcessingForm():base()
		{
			if (m_vb6FormDefInstance == null)
			{
				if (m_InitializingDefInstance == true)
				{
					m_vb6FormDefInstance = this;
				}
				else
				{
					try
					{
						// EntryPoint is null in an assembly without one, and the resulting
						// exception is caught and discarded.
						if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == GetType())
						{
							m_vb6FormDefInstance = this;
						}
					}
					catch (System.Exception exc)
					{
						Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
						Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
					}
				}
			}
			InitializeComponent();
		}
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		private System.ComponentModel.IContainer components;
		
		
		/// <summary>
		/// These counters hold the totals for one run, summed over all pages. They are reset only
		/// by ClearStatistics.
		/// </summary>
		int SuspiciousSymbolsCount;
		int UnrecognizedSymbolsCount;
		int AllSymbolsCount;
		int AllWordsCount;
		int NotDictionaryWordsCount;

  
		
  #region EventHandlers
		/// <summary>
		/// Needs FREngineLoader.Engine to be loaded already. Errors are shown here in a message box
		/// and not rethrown, so Go_Click still goes on to unload the engine. The finally block
		/// closes the document on both success and failure.
		/// </summary>
		private void ProcessImage()
		{
			FREngine.FRDocument FRDocument = FREngineLoader .Engine.CreateFRDocument();
			try 
			{
				string message = "Loading image...";
				DisplayMessage(ref message);
				FRDocument.AddImageFile(System.IO.Path .Combine(VBSamplesConfig .GetSamplesFolder(), "SampleImages\\Demo.tif"),null,null);
				
				message = "Recognizing...";
				DisplayMessage(ref message);
				FRDocument.Process(null);
				
				
				message = "Calculating statistics...";
				DisplayMessage(ref message);
				ClearStatistics();
				{
					// The upper bound is inclusive. With zero pages it is -1, so the loop does not
					// run.
					int _with1 = FRDocument.Pages.Count - 1;
					for (int i = 0; i <= _with1; i++)
					{
						CalculateStatisticsForLayout(FRDocument.Pages[i].Layout);
					}
				}
				displayStatistics();
			}
			
			catch (System.Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				Microsoft.VisualBasic.Interaction.MsgBox(exc.Message, Microsoft.VisualBasic.MsgBoxStyle .OkOnly, null);

				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				FRDocument.Close();
			}
		}
		
		
		
		/// <summary>
		/// The button stays disabled while the engine is loaded, profiled, used and unloaded.
		/// Because of this, a second click cannot start another run while one is in progress.
		/// </summary>
		private void Go_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			Go.Enabled = false;
			string message;

			try 
			{
				message = "Initializing Engine...";
				DisplayMessage(ref message);
				// Loading must come first, because every later call goes through
				// FREngineLoader.Engine.
				FREngineLoader .LoadFREngine();
				message = "Loading predefined profile for Engine...";
				DisplayMessage(ref message);
				FREngineLoader .Engine.LoadPredefinedProfile("Default");

				FREngineLoader.Engine.ParentWindow = this.Handle.ToInt64();
				FREngineLoader.Engine.ApplicationTitle = this.Text;


				ProcessImage();
				
			}
			
			catch (System.Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				Microsoft.VisualBasic.Interaction.MsgBox(exc.Message, Microsoft.VisualBasic.MsgBoxStyle .OkOnly, null);

				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				message = "Deinitializing Engine...";
				DisplayMessage(ref message);
				// This is in finally, so the engine is unloaded even if loading the profile or
				// processing fails. Clearing the status afterwards leaves the bar empty.
				FREngineLoader .UnloadFREngine();
				message = "";
				DisplayMessage(ref message);
			}

		  Go.Enabled = true;
		}
	  
		/// <summary>
		/// The work runs on the UI thread. Without Refresh, the new status text would not be
		/// painted until the click handler returned.
		/// </summary>
		private void DisplayMessage(ref string text)
		{
		  Status.Text = text;
		  Status.Refresh();
		}
		
		private void Close_Click(object sender, System.EventArgs e)
		{
		  Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
		}
  #endregion
		
		//*********************************************************
		//This section shows how to calculate statistics
		//(words, symbols, etc.) for processed document
		private void ClearStatistics()
		{
		  SuspiciousSymbolsCount = 0;
		  UnrecognizedSymbolsCount = 0;
		  AllSymbolsCount = 0;
		  AllWordsCount = 0;
		  NotDictionaryWordsCount = 0;
		}
		
		/// <summary>
		/// Each block is handed to CalculateStatisticsForBlock, which decides by type how to count
		/// it.
		/// </summary>
		private void CalculateStatisticsForLayout(FREngine.ILayout Layout)
		{
		  FREngine.ILayoutBlocks Blocks = Layout.Blocks;
		  {
				int _with2 = Blocks.Count - 1;
				for (int i = 0; i <= _with2; i++)
				{
				  CalculateStatisticsForBlock(Blocks[i]);
				}
		  }
		}
		
		/// <summary>
		/// Only text and table blocks add to the counters. Tables send each cell back into this
		/// method, so nested tables and text inside cells are counted too.
		/// </summary>
		private void CalculateStatisticsForBlock(FREngine.IBlock Block)
		{
		  //Process depending of block type
		  if (Block.Type == FREngine.BlockTypeEnum.BT_Text)
		  {
				//Text block
				CalculateStatisticsForTextBlock(Block.GetAsTextBlock());
		  }
		  else if (Block.Type == FREngine.BlockTypeEnum.BT_Table)
		  {
				//Table block
				CalculateStatisticsForTableBlock(Block.GetAsTableBlock());
		  }
		  else
		  {
				//Other block - we can not process it
				//For example, we can not process Image, Line blocks
		  }
		}
		//Text block
		private void CalculateStatisticsForTextBlock(FREngine.ITextBlock TextBlockProperties)
		{
		  CalculateStatisticsForText(TextBlockProperties.Text);
		}
		//Table
		private void CalculateStatisticsForTableBlock(FREngine.ITableBlock	TableBlockProperties)
		{
		  {
				int _with3 = TableBlockProperties.Cells.Count - 1;
				for (int i = 0; i <= _with3; i++)
				{
				  CalculateStatisticsForBlock(TableBlockProperties.Cells[i].Block);
				}
		  }
		}
		
		private void CalculateStatisticsForText(FREngine.IText Text)
		{
		  FREngine.IParagraphs Paragraphs = Text.Paragraphs;
		  {
				int _with4 = Paragraphs.Count - 1;
				for (int i = 0; i <= _with4; i++)
				{
				  CalculateStatisticsForParagraph(Paragraphs[i]);
				}
		  }
		}
		
		private void CalculateStatisticsForParagraph(FREngine.IParagraph Paragraph)
		{
		  CalculateCharStatisticsForParagraph(Paragraph);
		  CalculateWordStatisticsForParagraph(Paragraph);
		}
		
		/// <summary>
		/// Visits every character index of the paragraph, including spaces, so that each one can be
		/// checked.
		/// </summary>
		private void CalculateCharStatisticsForParagraph(FREngine.IParagraph Paragraph)
		{
		  {
				int _with5 = Paragraph.Text.Length - 1;
				for (int i = 0; i <= _with5; i++)
				{
				  CalculateStatisticsForChar(Paragraph, i);
				}
		  }
		}
		
		private void CalculateStatisticsForChar(FREngine.IParagraph Paragraph, int CharIndex)
		{
		  // A fresh parameter object is created for every character and then filled by
		  // GetCharParams for that index.
		  FREngine.ICharParams charParams = FREngineLoader .Engine.CreateCharParams();
		  Paragraph.GetCharParams(CharIndex, charParams);
		  if (charParams.IsSuspicious)
				SuspiciousSymbolsCount = SuspiciousSymbolsCount + 1;

		  if (IsUnrecognizedSymbol(Paragraph.Text[CharIndex]))
				UnrecognizedSymbolsCount = UnrecognizedSymbolsCount + 1;

		  // Mid is 1-based, so CharIndex 0 reads the first character. Only plain spaces are
		  // skipped. For "ab c", three symbols are counted.
		  if (Microsoft.VisualBasic.Strings .Mid(Paragraph.Text, CharIndex + 1, 1) != " ")
				AllSymbolsCount = AllSymbolsCount + 1;
		}
		
		private void CalculateWordStatisticsForParagraph(FREngine.IParagraph Paragraph)
		{
		  // All words are added in one step. The loop below then counts only the ones the engine
		  // marks as not from its dictionary.
		  AllWordsCount = AllWordsCount + Paragraph.Words.Count;
		  {
				int _with6 = Paragraph.Words.Count - 1;
				for (int i = 0; i <= _with6; i++)
				{
				  if (! (Paragraph.Words[i].IsWordFromDictionary))
						NotDictionaryWordsCount = NotDictionaryWordsCount + 1;
				}
		  }
		}
		
		private bool IsUnrecognizedSymbol(char symbol)
		{
			// A character counts as unrecognized only when it equals the character with code 94.
			return symbol == System.Convert .ToChar(94);
		}

		/// <summary>
		/// Overwrites each label's design-time text with a caption followed by its count.
		/// </summary>
		private void displayStatistics()
		{
		  labelAllSymbols.Text = "All symbols: " + AllSymbolsCount.ToString();
		  labelSuspiciosSymbols.Text = "Suspicious symbols: " + SuspiciousSymbolsCount.ToString();
		  labelUnrecognizedSymbols.Text = "Unrecognized symbols: " + UnrecognizedSymbolsCount.ToString();
		  labelAllWords.Text = "All words: " + AllWordsCount.ToString();
		  labelNotDictionaryWords.Text = "Non-dictionary words: " + NotDictionaryWordsCount.ToString() ;
		}
	}
}
