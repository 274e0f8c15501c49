/*
 * A Windows Forms window that runs the result-posting process and shows its progress. On load it
 * fills localized labels, reads the batch-size setting from the database and starts a
 * BackgroundWorker, whose DoWork hands the input file path to the posting object. Progress reports
 * update the bar and counters, and completion releases the posting object and closes the window.
 * DoPostResult offers a blocking path that runs the same posting with a throwaway worker, then
 * clears caches and raises ResultPostFormClosing. The posting object is held in one field shared
 * by these paths and is set to null when the asynchronous run completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;

namespace PRILETOR.PostResults6Lib
{
  /// <summary>
  /// This is the PostResults main window.
  /// </summary>
  public class ResultPostForm : Form
  {
    #region Class Member Declaration
    /// <summary>
    ///Post Results Object
    /// </summary>
    private PostResults thePostResults;

    #region View Controls
    /// <summary>
    /// Required designer variable that contains all the components on the <see cref="ResultPostForm"/> 
    /// object.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// no Of Results Label
    /// </summary>
    private Label noOfResultsLabel;
    /// <summary>
    /// No Of Result Text Label
    /// </summary>
    private Label noOfResultTextLabel;
    /// <summary>
    /// No Of Samples Label
    /// </summary>
    private Label noOfSamplesLabel;
    /// <summary>
    /// No Of Sample Text Label
    /// </summary>
    private Label noOfSampleTextLabel;
    /// <summary>
    /// Input File Label
    /// </summary>
    private Label inputFileLabel;
    /// <summary>
    /// Input File Text Label
    /// </summary>
    private Label inputFileTextLabel;
    /// <summary>
    /// Post Results BackgroundWorker
    /// </summary>
    private BackgroundWorker postResultsBackgroundWorker;
    /// <summary>
    /// Input File Tool Tip
    /// </summary>
    private ToolTip InputFileToolTip;
    /// <summary>
    /// User Status Label
    /// </summary>
    private ToolStripStatusLabel userToolStripStatusLabel;
    /// <summary>
    /// Database Status Label
    /// </summary>
    private ToolStripStatusLabel dbToolStripStatusLabel;
    /// <summary>
    /// Progress Bar
    /// </summary>
    private ProgressBar progressBar1;
    /// <summary>
    /// Title Label
    /// </summary>
    private Label label1;
    /// <summary>
    /// Status Strip
    /// </summary>
    private StatusStrip statusStrip1;
    /// <summary>
    /// Progress Caption Label
    /// </summary>
    private Label lblProgressCaption;
    #endregion

    #endregion Control Constructor
   

    #region Events
    /// <summary>
    /// ResultPost Form Closing event
    /// </summary>
    public event EventHandler ResultPostFormClosing;
    #endregion Result Post Form (FrontEnd) Events


    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ResultPostForm"/> class
    /// </summary>
    public ResultPostForm()
    {
      // This must run first, because it creates the controls and the worker that LoadI18NStrings
      // and Execute use and wires up the worker's three event handlers.
      this.InitializeComponent();
      // The posting implementation is chosen by the input format parameter; every later path goes
      // through this field.
      thePostResults = PostResultsConcrete.GetPostResults(Parameters.INFORMAT);
      // Posting starts from the Load handler, so showing the form is what begins the run.
      this.Load += this.ResultPostForm_Load;
      PrivilegeManager.Instance(); //Quick Fix LA-14966
    }  
    #endregion Class Constructors

    #region Class Methods

    #region PopulateUI

    /// <summary>
    /// Load I18N variables into the user interface window
    /// </summary>
    private void LoadI18NStrings()
    {
      try
      {
        // Caption labels get localized text plus ": ", while the input file label gets the path
        // itself; the tooltip repeats the path so a path cut short by AutoEllipsis can still be
        // read in full.
        this.inputFileTextLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "Input file") + ": ";
        this.inputFileLabel.Text = Parameters.INFILE;
        this.InputFileToolTip.SetToolTip(this.inputFileLabel, this.inputFileLabel.Text);

        this.noOfSampleTextLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "Number of samples") + ": ";
        this.noOfResultTextLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "Number of results") + ": ";

        this.userToolStripStatusLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "User") + ": " + LWPlatform.LogonInfo.UserName;
        this.dbToolStripStatusLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "Database") + ": " + LWPlatform.LogonInfo.DatabaseName;
      }
      catch
      {
        // The exception is rethrown unchanged, so a failure here reaches ResultPostForm_Load's
        // handler, which logs it and never starts the run.
        throw;
      }
    }
    #endregion
    #region PostResults 
    /// <summary>
    /// Executes the PostResults process.
    /// </summary>
    public void Execute()
    {
      // The wait cursor stays until RunWorkerCompleted resets it; RunWorkerAsync throws if the
      // worker is already busy, so Execute must not be called again during a run.
      this.Cursor = Cursors.WaitCursor;
      this.postResultsBackgroundWorker.RunWorkerAsync();
    }
    /// <summary>
    /// Updates the Progress
    /// </summary>
    /// <param name="progress">progress value</param>
    /// <param name="userState">user's state data</param>
    private void UpdateProgress(int progress, object userState)
    {
      try
      {
        // Values above 100 are clamped because ProgressBar rejects values over its Maximum (100 by
        // default); for example 130 becomes 100.
        progress = progress > 100 ? 100 : progress;
        this.progressBar1.Value = progress;

        if (userState != null)
        {
          // A list of two or more strings sets the sample and result counts, e.g. {"12","340"}
          // shows 12 samples and 340 results; a single-entry list becomes the caption above the
          // bar. Any exception here is swallowed by the empty catch.
          List<string> userStateList = userState as List<string>;
          if (userStateList.Count > 1)
          {
            this.noOfSamplesLabel.Text = userStateList[0];
            this.noOfResultsLabel.Text = userStateList[1];
          }
          else
          {
            this.lblProgressCaption.Text = userStateList[0];
          }
        }
      }
      catch
      {
      }
    }
    #endregion
    #region Load

    /// <summary>
    /// Called when ResultPost.Load is executed.
    /// </summary>
    /// <param name="sender">
    /// The object that dispatched the event.
    /// </param>
    /// <param name="e">
    /// System supplied infromation when the event was called.
    /// </param>
    private void ResultPostForm_Load(object sender, EventArgs e)
    {
      try
      {
        // The batch size is read before Execute so that it is already set when posting begins.
        this.LoadI18NStrings();
        this.SetMaxSamplesToProcessInBatch();
        this.Execute();
      }
      catch (Exception ex)
      {
        // A failure in any of the three steps is logged, and the form then stays open without a
        // run.
        ErrorLogger.Instance().LogError(ex);
      }
    }

    #endregion
    #region DoPostResult
    /// <summary>
    /// Performs the PostResult operation
    /// </summary>
    public void DoPostResult()
    {
      // Runs on the calling thread and blocks until posting ends.
      this.SetMaxSamplesToProcessInBatch();
      // No handlers are attached to this worker, so the progress it receives never reaches this
      // form's labels; it only lets PostResultsToDatabase report and check cancellation.
      using (BackgroundWorker bgWorker = new BackgroundWorker())
      {
        bgWorker.WorkerSupportsCancellation = true;
        bgWorker.WorkerReportsProgress = true;

        // Null event args are passed because there is no asynchronous run.
        thePostResults.PostResultsToDatabase(bgWorker, null, Parameters.INFILE);
      }

      thePostResults.ResetRoundingCache();
      thePostResults.ResetCalculationCache();
      // Raised here whatever the DISPLAY setting, unlike DoWork, which raises it only when DISPLAY
      // is false.
      if (this.ResultPostFormClosing != null)
      {
        this.ResultPostFormClosing(this, EventArgs.Empty);
      }
    }
    /// <summary>
    /// Retreives and sets the number of sample processed in batch from DB.
    /// This is done to support multiple DB.
    /// </summary>
    private void SetMaxSamplesToProcessInBatch()
    {
      StringBuilder sqlCommand = new StringBuilder();
      try
      {
        // If no database object comes back, Parameters.MaxSamplesToProcess is left as it was.
        Database db = LWPlatform.LogonInfo.CreateDatabase();

        if (db != null)
        {
          sqlCommand.Append("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'PR6_MAXSAMPLES'");
          object result = db.ExecuteScalar(CommandType.Text, sqlCommand.ToString());
          if (result != null && result != DBNull.Value)
          {
            // An existing non-empty value wins; otherwise the database value is upper-cased, so
            // "all" becomes "ALL". A missing row or NULL forces "ALL", overwriting any earlier
            // value.
            Parameters.MaxSamplesToProcess = string.IsNullOrEmpty(Parameters.MaxSamplesToProcess) ? Convert.ToString(result).ToUpperInvariant() : Parameters.MaxSamplesToProcess;
          }
          else
          {
            Parameters.MaxSamplesToProcess = "ALL";
          }
        }
      }
      catch (Exception ex)
      {
        // Attaches the query text under LASTSQL without replacing a non-null value already there.
        // If CreateDatabase itself threw, the text is still empty. Then it rethrows with the
        // original stack trace.
        if (!ex.Data.Contains("LASTSQL"))
        {
          ex.Data.Add("LASTSQL", sqlCommand.ToString());
        }
        else if (ex.Data["LASTSQL"] == null)
        {
          ex.Data["LASTSQL"] = sqlCommand.ToString();
        }
        throw;
      }
    }
    #endregion
    #region PostResutlBackgroundWorker Events
    /// <summary>
    /// The Post results background worker method
    /// This is used for updates
    /// </summary>
    /// <param name="sender">backgroungd worker</param>
    /// <param name="e">event argument</param>
    private void postResultsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on a thread-pool thread, and the worker and args let the posting report progress and
      // check cancellation. The closing event raised below therefore runs its handlers on this
      // worker thread.
      thePostResults.PostResultsToDatabase(sender as BackgroundWorker, e, Parameters.INFILE);

      if (!Parameters.DISPLAY && this.ResultPostFormClosing != null)
      {
        this.ResultPostFormClosing(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The Post results background worker events
    /// </summary>
    /// <param name="sender">backgroungd worker</param>
    /// <param name="e">event argument</param>
    private void postResultsBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // BackgroundWorker raises this on the thread that started it, so updating the controls here
      // is allowed.
      this.UpdateProgress(e.ProgressPercentage, e.UserState);
    }
    /// <summary>
    /// The Post results worker method completion
    /// </summary>
    /// <param name="sender">backgroungd worker</param>
    /// <param name="e">event argument</param>
    private void postResultsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Prepare for shutdown.
      thePostResults.ThePsScheduleUpdates = null;
      // After this the form cannot post again; the null check in CleanUp covers this state.
      thePostResults = null;
      this.Cursor = Cursors.Default;
      // An exception thrown in DoWork arrives here in e.Error and is logged rather than rethrown.
      if (e.Error != null)
      {
        ErrorLogger.Instance().LogError(e.Error);
      }
      // The one-second pause blocks the UI thread, leaving the final progress on screen before the
      // window closes.
      Thread.Sleep(1000);
      this.Close();
    }
    #endregion
    #region ClearUp
    /// <summary>
    /// Clear all the resource used by the control 
    /// </summary>
    public void CleanUp()
    {
      postResultsBackgroundWorker.Dispose();
      if (thePostResults != null)
      {
        thePostResults.ThePsScheduleUpdates = null;
        thePostResults = null;
      }
      // The controls are copied to an array first, because disposing a control removes it from
      // Controls and would change the collection during enumeration.
      Control[] childControls = new Control[this.Controls.Count];
      this.Controls.CopyTo(childControls, 0);
      foreach (Control ctrl in childControls)
      {
        ctrl.Dispose();
      }
      // The handle is destroyed and the collection emptied before the components container, which
      // holds the tooltip, is disposed.
      this.DestroyHandle();
      this.Controls.Clear();
      this.components.Dispose();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // The components container may already have been disposed by CleanUp.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion
    #endregion Class Methods

    #region Windows Form Designer generated code
    /// <summary>
    /// Intialize the Windows UI
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultPostForm));
      this.noOfResultsLabel = new System.Windows.Forms.Label();
      this.noOfResultTextLabel = new System.Windows.Forms.Label();
      this.noOfSamplesLabel = new System.Windows.Forms.Label();
      this.noOfSampleTextLabel = new System.Windows.Forms.Label();
      this.inputFileLabel = new System.Windows.Forms.Label();
      this.inputFileTextLabel = new System.Windows.Forms.Label();
      this.postResultsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.InputFileToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.userToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.dbToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.label1 = new System.Windows.Forms.Label();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblProgressCaption = new System.Windows.Forms.Label();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // noOfResultsLabel
      // 
      this.noOfResultsLabel.AutoSize = true;
      this.noOfResultsLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.noOfResultsLabel.Location = new System.Drawing.Point(393, 93);
      this.noOfResultsLabel.Name = "noOfResultsLabel";
      this.noOfResultsLabel.Size = new System.Drawing.Size(19, 13);
      this.noOfResultsLabel.TabIndex = 17;
      this.noOfResultsLabel.Text = "---";
      // 
      // noOfResultTextLabel
      // 
      this.noOfResultTextLabel.AutoSize = true;
      this.noOfResultTextLabel.Location = new System.Drawing.Point(291, 93);
      this.noOfResultTextLabel.Name = "noOfResultTextLabel";
      this.noOfResultTextLabel.Size = new System.Drawing.Size(96, 13);
      this.noOfResultTextLabel.TabIndex = 16;
      this.noOfResultTextLabel.Text = "Number of results:";
      // 
      // noOfSamplesLabel
      // 
      this.noOfSamplesLabel.AutoSize = true;
      this.noOfSamplesLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.noOfSamplesLabel.Location = new System.Drawing.Point(133, 93);
      this.noOfSamplesLabel.Name = "noOfSamplesLabel";
      this.noOfSamplesLabel.Size = new System.Drawing.Size(19, 13);
      this.noOfSamplesLabel.TabIndex = 15;
      this.noOfSamplesLabel.Text = "---";
      // 
      // noOfSampleTextLabel
      // 
      this.noOfSampleTextLabel.AutoSize = true;
      this.noOfSampleTextLabel.Location = new System.Drawing.Point(25, 93);
      this.noOfSampleTextLabel.Name = "noOfSampleTextLabel";
      this.noOfSampleTextLabel.Size = new System.Drawing.Size(102, 13);
      this.noOfSampleTextLabel.TabIndex = 14;
      this.noOfSampleTextLabel.Text = "Number of samples:";
      // 
      // inputFileLabel
      // 
      this.inputFileLabel.AutoEllipsis = true;
      this.inputFileLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.inputFileLabel.Location = new System.Drawing.Point(85, 53);
      this.inputFileLabel.Name = "inputFileLabel";
      this.inputFileLabel.Size = new System.Drawing.Size(730, 13);
      this.inputFileLabel.TabIndex = 13;
      this.inputFileLabel.Text = "---";
      // 
      // inputFileTextLabel
      // 
      this.inputFileTextLabel.AutoSize = true;
      this.inputFileTextLabel.Location = new System.Drawing.Point(25, 53);
      this.inputFileTextLabel.Name = "inputFileTextLabel";
      this.inputFileTextLabel.Size = new System.Drawing.Size(54, 13);
      this.inputFileTextLabel.TabIndex = 12;
      this.inputFileTextLabel.Text = "Input file:";
      // 
      // postResultsBackgroundWorker
      // 
      this.postResultsBackgroundWorker.WorkerReportsProgress = true;
      this.postResultsBackgroundWorker.WorkerSupportsCancellation = true;
      this.postResultsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.postResultsBackgroundWorker_DoWork);
      this.postResultsBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.postResultsBackgroundWorker_ProgressChanged);
      this.postResultsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.postResultsBackgroundWorker_RunWorkerCompleted);
      // 
      // userToolStripStatusLabel
      // 
      this.userToolStripStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                  | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                  | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
      this.userToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
      this.userToolStripStatusLabel.Name = "userToolStripStatusLabel";
      this.userToolStripStatusLabel.Size = new System.Drawing.Size(404, 19);
      this.userToolStripStatusLabel.Spring = true;
      this.userToolStripStatusLabel.Text = "User:";
      this.userToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // dbToolStripStatusLabel
      // 
      this.dbToolStripStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                  | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                  | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
      this.dbToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
      this.dbToolStripStatusLabel.Name = "dbToolStripStatusLabel";
      this.dbToolStripStatusLabel.Size = new System.Drawing.Size(404, 19);
      this.dbToolStripStatusLabel.Spring = true;
      this.dbToolStripStatusLabel.Text = "Database:";
      this.dbToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(10, 147);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(790, 23);
      this.progressBar1.TabIndex = 11;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(145, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(252, 23);
      this.label1.TabIndex = 10;
      this.label1.Text = "PRILETOR PostResults6";
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userToolStripStatusLabel,
            this.dbToolStripStatusLabel});
      this.statusStrip1.Location = new System.Drawing.Point(0, 183);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(824, 24);
      this.statusStrip1.SizingGrip = false;
      this.statusStrip1.TabIndex = 9;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // lblProgressCaption
      // 
      this.lblProgressCaption.AutoSize = true;
      this.lblProgressCaption.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblProgressCaption.Location = new System.Drawing.Point(10, 129);
      this.lblProgressCaption.Name = "lblProgressCaption";
      this.lblProgressCaption.Size = new System.Drawing.Size(0, 13);
      this.lblProgressCaption.TabIndex = 18;
      // 
      // ResultPostForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(824, 207);
      this.Controls.Add(this.lblProgressCaption);
      this.Controls.Add(this.noOfResultsLabel);
      this.Controls.Add(this.noOfResultTextLabel);
      this.Controls.Add(this.noOfSamplesLabel);
      this.Controls.Add(this.noOfSampleTextLabel);
      this.Controls.Add(this.inputFileLabel);
      this.Controls.Add(this.inputFileTextLabel);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.statusStrip1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ResultPostForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PRILETOR PostResults6";
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion Windows Form Designer generated code

  }
}
