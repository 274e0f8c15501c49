/*
 * Shows, in a read-only dialog, the old and new long-text values of one audit-trail row chosen by
 * its key counter. The constructor builds the controls, runs the query through either a SQL Server
 * or an Oracle database object depending on the logged-on database type, and fills the two text
 * boxes. On load, the designer captions are replaced with localized text and the window's small
 * and big icons are set through the Win32 SendMessage call. Errors in each step are logged to the
 * database instead of being raised, so the form still opens with whatever was filled in before the
 * failure.
 */
using System;
using System.Drawing ;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Practices.EnterpriseLibrary.Data ;  

namespace LWPlatform 
{
    public class AuditTrailLongTextViewer : System.Windows.Forms.Form 
    {
        #region setting icons

        //Load Icons: these are required to set the icon for the individual forms.
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, IntPtr lParam);

        //Define Required constants.
        private const uint WM_SETICON = 0x0080;
        /// <summary>
        /// ICON_SMALL and ICON_BIG are the wParam values that tell WM_SETICON which of the window's
        /// two icons to replace.
        /// </summary>
        private const int ICON_SMALL = 0;
        private const int ICON_BIG = 1;

        #endregion
        #region declares

        //declaration
        private Microsoft.Practices.EnterpriseLibrary.Data.Database db ;
     
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblOldLongTextValue;
        private Label lblNewLongTextValue;
        /// <summary>
        /// Both text boxes are multiline, read-only and out of the tab order, with both scroll
        /// bars, so long values can be scrolled and copied but not edited.
        /// </summary>
        private TextBox txtOldTextValue;
        private TextBox txtNewTextValue;
        /// <summary>
        /// The button's DialogResult is Cancel and it is the form's CancelButton, so pressing
        /// Escape closes the dialog as well.
        /// </summary>
        private Button btnClose;

        /// <summary>
        /// Loads the texts before the form is shown, so a caller only constructs and displays it;
        /// keyCounter is an int, so it is placed straight into the query text.
        /// </summary>
        public AuditTrailLongTextViewer(int keyCounter)
        {
            try
            {
                // Controls must exist before the reader results are written into the text boxes
                // below.
                InitializeComponent();
                
                //To populate the Old & New Long Text Values
                IDataReader dr = null;
                string sqlLongText = "SELECT OLDLONGTEXT,NEWLONGTEXT FROM AUDITTRAIL WHERE KEYCOUNTER = " + keyCounter;

                //Checking the current connection is for SQL Server or Oracle
                if (LogonInfo.DatabaseType.ToUpper().Equals("SQLSERVER"))
                {
                    db = LogonInfo.CreateDatabase();
                    dr = db.ExecuteReader(CommandType.Text, sqlLongText);

                }
                else
                {
                    //removing PROVIDER= 
                    char[] separator = new char[] { ';' };
                    // Rebuilds the connection string without any segment whose text contains
                    // PROVIDER (case-insensitive) and without empty segments; for example
                    // "Provider=X;Data Source=db;User Id=u;" becomes "Data Source=db;User Id=u;",
                    // which is what the OracleDatabase is built from.
                    string[] oracleConnections = LogonInfo.ConnectionString.Split(separator);
                    String newConnectionString = String.Empty;
                    foreach (string connection in oracleConnections)
                    {
                        if (!connection.ToUpper().Contains("PROVIDER") && !string.IsNullOrEmpty(connection))
                        {
                            newConnectionString = newConnectionString + connection + ";";
                        }

                    }

                    Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase oracleDb = new Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase(newConnectionString);

                    dr = oracleDb.ExecuteReader(CommandType.Text, sqlLongText);
                }
                if (dr != null)
                {
                    // If several rows match, each overwrites the boxes, so the last row read is
                    // the one shown; with no matching row the boxes stay empty.
                    while (dr.Read())
                    {
                        txtOldTextValue.Text = Convert.ToString(dr["OLDLONGTEXT"]);
                        txtNewTextValue.Text = Convert.ToString(dr["NEWLONGTEXT"]);
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so construction still completes and the
                // dialog can be shown.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(),Error.LOG_TYPE.WINDOW.ToString ());
                
            }
        }
        /// <summary>
        /// Description: To Refresh GUI Components
        /// </summary>
        private void RefreshGUI()
        {
            try
            {
                // Replaces the designer captions with localized ones; the title joins two
                // localized pieces with " - ".
                this.Text = Localize.GetLocalText(9391, "PRILETOR") + " - " + Localize.GetLocalText(0, "AuditTrail Viewer");
                lblOldLongTextValue.Text = Localize.GetLocalText(0, "Old Value");
                lblNewLongTextValue.Text = Localize.GetLocalText(0, "New Value");
                btnClose.Text = Localize.GetLocalText(346,"Close");
                    
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString (),Error.LOG_TYPE.WINDOW.ToString ());
            }
        }
        /// <summary>
        /// Close the form
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// To set the Icon for the Window When form loads
        /// </summary>
        private void DisplayLongTextViewer_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Captions are set on Load, after the constructor has already filled the text
                // boxes.
                RefreshGUI();

                // WM_SETICON needs the window handle, which exists by the time Load fires; the
                // resource icons replace the icon assigned in InitializeComponent.
                SendMessage(this.Handle, WM_SETICON, ICON_SMALL, LWPlatform.Properties.Resources.LW_Small_Icon.Handle);
                SendMessage(this.Handle, WM_SETICON, ICON_BIG, LWPlatform.Properties.Resources.LW_Big_Icon.Handle);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(),Error.LOG_TYPE.WINDOW.ToString ());
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditTrailLongTextViewer));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOldLongTextValue = new System.Windows.Forms.Label();
            this.lblNewLongTextValue = new System.Windows.Forms.Label();
            this.txtOldTextValue = new System.Windows.Forms.TextBox();
            this.txtNewTextValue = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Controls.Add(this.lblOldLongTextValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNewLongTextValue, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtOldTextValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtNewTextValue, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(834, 581);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblOldLongTextValue
            // 
            this.lblOldLongTextValue.AutoSize = true;
            this.lblOldLongTextValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOldLongTextValue.Location = new System.Drawing.Point(7, 8);
            this.lblOldLongTextValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.lblOldLongTextValue.Name = "lblOldLongTextValue";
            this.lblOldLongTextValue.Size = new System.Drawing.Size(407, 13);
            this.lblOldLongTextValue.TabIndex = 0;
            this.lblOldLongTextValue.Text = "Old Value";
            // 
            // lblNewLongTextValue
            // 
            this.lblNewLongTextValue.AutoSize = true;
            this.lblNewLongTextValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewLongTextValue.Location = new System.Drawing.Point(419, 8);
            this.lblNewLongTextValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.lblNewLongTextValue.Name = "lblNewLongTextValue";
            this.lblNewLongTextValue.Size = new System.Drawing.Size(407, 13);
            this.lblNewLongTextValue.TabIndex = 1;
            this.lblNewLongTextValue.Text = "New Value";
            // 
            // txtOldTextValue
            // 
            this.txtOldTextValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtOldTextValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOldTextValue.Location = new System.Drawing.Point(8, 27);
            this.txtOldTextValue.Multiline = true;
            this.txtOldTextValue.Name = "txtOldTextValue";
            this.txtOldTextValue.ReadOnly = true;
            this.txtOldTextValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOldTextValue.Size = new System.Drawing.Size(406, 515);
            this.txtOldTextValue.TabIndex = 0;
            this.txtOldTextValue.TabStop = false;
            // 
            // txtNewTextValue
            // 
            this.txtNewTextValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtNewTextValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNewTextValue.Location = new System.Drawing.Point(420, 27);
            this.txtNewTextValue.Multiline = true;
            this.txtNewTextValue.Name = "txtNewTextValue";
            this.txtNewTextValue.ReadOnly = true;
            this.txtNewTextValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNewTextValue.Size = new System.Drawing.Size(406, 515);
            this.txtNewTextValue.TabIndex = 1;
            this.txtNewTextValue.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(752, 548);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AuditTrailLongTextViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(834, 581);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(750, 520);
            this.Name = "AuditTrailLongTextViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PRILETOR - AuditTrail Viewer";
            this.Load += new System.EventHandler(this.DisplayLongTextViewer_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
