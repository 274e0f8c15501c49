/*
 * Builds a reorderable list of sample criteria for a grid and moves ticked rows up or down in it.
 * On first load, rows of the sample table held in session are filtered and given display captions,
 * some read from database lookups, and the result is bound to ConfigGridView. Each up or down
 * click rebuilds a DataTable from the grid's current cells, swaps rows in it by copying values,
 * rebinds, and re-ticks the template checkboxes so the selection follows the moved rows. Two
 * checkboxes in each row's first cell drive a move: CheckBox1 shifts a row one place, and
 * CheckBox2 sends it to the top or the bottom.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.GridControls;

public partial class Result_UserControls_SelectFields1 : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binds only on the first request, not on postbacks. Up/down clicks
        // rebind from the grid's own rows, not from the session.
        if (!IsPostBack)
        {
            BindConfigGridData();
        }


    }

    /// <summary>
    /// Turns each row of the session sample table into a grid row holding its caption code and a
    /// display caption, and keeps only rows where both are non-empty. The Showcaptioncode value of
    /// the row decides how the caption is found. A code with no branch below, such as 01, ends with
    /// an empty caption and is dropped.
    /// </summary>
    protected void BindConfigGridData()
    {



        //craete new table:
        DataTable ConUserTable = new DataTable();
        // build new table structure:

        ConUserTable.Columns.Add("Select", System.Type.GetType("System.Boolean"));
        ConUserTable.Columns.Add("Map", System.Type.GetType("System.Boolean"));
        ConUserTable.Columns.Add("Criteria", System.Type.GetType("System.String"));
        ConUserTable.Columns.Add("DispCriteria", System.Type.GetType("System.String"));


        // Session["Sample"] must already hold a DataSet, and only its first table is read. A
        // missing entry fails at the next line with a null reference.
        DataSet ConUserSet = (DataSet)Session["Sample"];

        DataTable UTable = ConUserSet.Tables[0];
        // These locals live across loop iterations, but subcaption is reset on every row by the 02
        // check below, so no caption carries over from the previous row.
        string showcaption = "";
        int criteriaercode;
        string subcaption = "";
        string tableName = "";
        string subcaption1 = "";
        string criteriacode = "";

        for (int i = 0; i < UTable.Rows.Count; i++)
        {
            DataRow ConUserRow = ConUserTable.NewRow();
            // The DataTable converts this string to the Boolean column type, so every row starts
            // unselected.
            ConUserRow["Select"] = "false";// CheckBoxField value



            showcaption = UTable.Rows[i]["Showcaptioncode"].ToString();
            // Code 02 needs no lookup and gets fixed text. Every other code starts from an empty
            // caption that the branches below may fill.
            if (showcaption == "02")
            {
                subcaption = "Showcaptioncode";    // caption text.
            }
            else
            {
                subcaption = "";
            }

            if (showcaption == "03")
            {
                criteriacode = UTable.Rows[i]["Criteriacode"].ToString();

                // int.Parse throws on a blank or non-numeric Criteriacode, and nothing here
                // catches it, so the whole bind stops.
                int criteriaNumber = int.Parse(criteriacode);
                criteriaercode = UltraWebGridActions.DBUtils.GetInt("select max(criteriacode) criteriacode from samplecriteria where criteriacode<1000 and criteriacode =" + criteriaNumber.ToString(CultureInfo.InvariantCulture) + " and Showcaptioncode='03'", clsGlobal.connString);
                // A caption is given only when the lookup returns the same positive code,
                // confirming that a 03 entry exists. For example, Criteriacode 12 with a matching
                // row returns 12 and gets the caption, while 1500 is excluded by the
                // criteriacode<1000 filter.
                if (criteriaercode == criteriaNumber && criteriaercode > 0)
                {
                    subcaption = "Criteriacode";   // caption text.
                }
                else
                {
                    subcaption = "";
                }
            }

            // Checks that both the signed-in user in Session["CUserName"] and the row's
            // attributecode have an active offempfunc entry in title category 1. If either check
            // fails, the caption is cleared.
            if (showcaption == "04")
            {
                int id1 = UltraWebGridActions.DBUtils.GetInt("select max(empid) from offempfunc where ttlcatcode=1 and effindc=0 and empid is not null and default4=1 and empid='" + Session["CUserName"].ToString().Replace("'", "''") + "'", clsGlobal.connString);

                int id2 = UltraWebGridActions.DBUtils.GetInt("select max(empid) from offempfunc where ttlcatcode=1 and effindc=0 and empid is not null and default4=1 and ttlcode='" + UTable.Rows[i]["attributecode"].ToString().Replace("'", "''") + "'", clsGlobal.connString);
                if (!(id1 > 0 && id2 > 0))
                {
                    subcaption = "";
                }
            }


            // Same check as the 04 branch, but for title category 2.
            if (showcaption == "05")
            {
                int id1 = UltraWebGridActions.DBUtils.GetInt("select max(empid) from offempfunc where ttlcatcode=2 and effindc=0 and empid is not null and default4=1 and empid='" + Session["CUserName"].ToString().Replace("'", "''") + "'", clsGlobal.connString);

                int id2 = UltraWebGridActions.DBUtils.GetInt("select max(empid) from offempfunc where ttlcatcode=2 and effindc=0 and empid is not null and default4=1 and ttlcode='" + UTable.Rows[i]["attributecode"].ToString().Replace("'", "''") + "'", clsGlobal.connString);
                if (!(id1 > 0 && id2 > 0))
                {
                    subcaption = "";
                }
            }

            if (showcaption == "08")
            {
                criteriacode = UTable.Rows[i]["Criteriacode"].ToString();
                string tablecode = UTable.Rows[i]["tablecode"].ToString();
                int criteriaNumber = int.Parse(criteriacode);
                int tableNumber;
                // A tablecode that is not a whole number skips the query and forces 0, which fails
                // the match below and clears the caption. tableNumber is therefore only read
                // inside the matching branch, where the parse has succeeded.
                criteriaercode = int.TryParse(tablecode, out tableNumber)
                    ? UltraWebGridActions.DBUtils.GetInt("select max(criteriacode) criteriacode from samplecriteria where criteriacode<1000 and criteriacode =" + criteriaNumber.ToString(CultureInfo.InvariantCulture) + " and showcaptioncode='08' and tablecode=" + tableNumber.ToString(CultureInfo.InvariantCulture), clsGlobal.connString)
                    : 0;
                if (criteriaercode == criteriaNumber && criteriaercode > 0)
                {
                    // Two-step lookup: the table code gives a table name from sampletable, and
                    // that name plus the criteria code select the description from groupcode.
                    tableName = UltraWebGridActions.DBUtils.GetString("select tablename from sampletable where tablecode=" + tableNumber.ToString(CultureInfo.InvariantCulture), clsGlobal.connString);
                    subcaption = UltraWebGridActions.DBUtils.GetString("select description from groupcode where table_name='" + tableName.Replace("'", "''") + "' and value='" + criteriacode.Replace("'", "''") + "'", clsGlobal.connString);
                }
                else
                {
                    subcaption = "";
                }

            }

            if (showcaption == "09")
            {
                criteriacode = UTable.Rows[i]["Criteriacode"].ToString();
                string tablecode = UTable.Rows[i]["tablecode"].ToString();
                int criteriaNumber = int.Parse(criteriacode);
                int tableNumber;
                criteriaercode = int.TryParse(tablecode, out tableNumber)
                    ? UltraWebGridActions.DBUtils.GetInt("select max(criteriacode) criteriacode from samplecriteria where criteriacode<1000 and criteriacode =" + criteriaNumber.ToString(CultureInfo.InvariantCulture) + " and showcaptioncode='09' and tablecode=" + tableNumber.ToString(CultureInfo.InvariantCulture), clsGlobal.connString)
                    : 0;
                if (criteriaercode == criteriaNumber && criteriaercode > 0)
                {
                    // The name found in sampletable becomes the table queried next. That table
                    // must have code, name, ttldesclayout and name1 columns.
                    tableName = UltraWebGridActions.DBUtils.GetString("select tablename from sampletable where tablecode=" + tableNumber.ToString(CultureInfo.InvariantCulture) + " and showcaptioncode='09'", clsGlobal.connString);
                    subcaption = UltraWebGridActions.DBUtils.GetString("select name from " + tableName + " where code='" + criteriacode.Replace("'", "''") + "'", clsGlobal.connString);
                    string layout = UltraWebGridActions.DBUtils.GetString("select ttldesclayout from " + tableName + " where code='" + criteriacode.Replace("'", "''") + "'", clsGlobal.connString);
                    // When labinfo's largest localemows is 1 and the row's layout is ZH in any
                    // letter case, name1 replaces name. If name1 is empty, name stays.
                    int localeMows = UltraWebGridActions.DBUtils.GetInt("select Max(localemows) from labinfo", clsGlobal.connString);
                    if (localeMows == 1)
                    {
                        if (layout.ToUpper() == "ZH")
                        {
                            subcaption1 = UltraWebGridActions.DBUtils.GetString("select name1 from " + tableName + " where code='" + criteriacode.Replace("'", "''") + "'", clsGlobal.connString);
                            if (!string.IsNullOrEmpty(subcaption1))
                            {
                                subcaption = subcaption1;
                            }
                        }
                    }

                }
                else
                {
                    subcaption = "";
                }

            }


            // Criteria keeps the raw caption code, and DispCriteria holds the text shown to the
            // user.
            ConUserRow["Criteria"] = showcaption;
            ConUserRow["Map"] = false;
            ConUserRow["DispCriteria"] = subcaption;

            // Only rows with both a caption code and a caption reach the grid, so the grid can end
            // up with fewer rows than the session table, or none.
            if (string.IsNullOrEmpty(showcaption))
            {
                // skip;
            }
            else
            {
                if (string.IsNullOrEmpty(subcaption))
                {
                    // skip;
                }
                else
                {
                    try
                    {
                        ConUserTable.Rows.Add(ConUserRow);
                    }
                    catch (Exception ex)
                    { 
                    
                    }
                }
            }





        }

        // Editing settings are addressed by position: the first is left editable and the second is
        // made read-only.
        ConfigGridView.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings[0].ReadOnly = false;
        ConfigGridView.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings[1].ReadOnly = true;

        // Existing rows are cleared before the freshly built table is bound.
        ConfigGridView.Rows.Clear();
        ConfigGridView.DataSource = ConUserTable;
        ConfigGridView.DataBind();



    }
    /// <summary>
    /// With one row or none there is nowhere to move, so the click does nothing.
    /// </summary>
    protected void BtnUpButton_Click(object sender, EventArgs e)
    {
        int rows = ConfigGridView.Rows.Count;

        if (rows > 1)
        {
            UpdateConfigGridView();
        }
    }
    /// <summary>
    /// Moves rows up. The scan runs top-down, and the first row with CheckBox2 ticked stops it and
    /// is later sent to the top. Before that point, each row with CheckBox1 ticked moves up one
    /// place. A moved row lands on an index already scanned, so no row moves twice in one click.
    /// </summary>
    public void UpdateConfigGridView()
    {
        int a = -1;
        int rows = ConfigGridView.Rows.Count;
        for (int i = 0; i < rows; i++)
        {
            // Both checkboxes are found in the first cell, so a template missing either ID makes
            // FindControl return null and the Checked read throws.
            CheckBox cb = (CheckBox)this.ConfigGridView.Rows[i].Items[0].FindControl("CheckBox1");
            CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[i].Items[0].FindControl("CheckBox2");
            if (cb1.Checked)
            {
                a = i;
                break;

            }
            else
            {

                if (cb.Checked)
                {
                    // Snapshot of the grid's current cell values. The session data is not reread,
                    // so moves made by earlier clicks are kept.
                    DataTable dt = GetDataTable(ConfigGridView);
                    // A ticked top row cannot move up, so it is only unticked. Any other row swaps
                    // with the one above, the grid is rebound from the swapped table, and the tick
                    // is set again on the row's new index, i - 1.
                    switch (i)
                    {
                        case 0:
                            cb.Checked = false;
                            break;
                        default:
                            SwapRows(i, i - 1, dt);
                            ConfigGridView.Columns.Clear();
                            ConfigGridView.DataSource = dt;
                            ConfigGridView.DataBind();
                            CheckBox cb2 = (CheckBox)this.ConfigGridView.Rows[i - 1].Items[0].FindControl("CheckBox1");
                            cb2.Checked = true;
                            break;
                    }
                }
            }

        }

        // An a of 0 means the flagged row is already first, so nothing moves. An a of -1 means no
        // row had CheckBox2 ticked.
        if (a > 0)
        {
            DataTable dt = GetDataTable(ConfigGridView);
            ConfigGridView.Columns.Clear();
            ConfigGridView.DataSource = dt;
            // Bubbles the row to index 0 by adjacent swaps, rebinding after each. For example,
            // with a = 3 it swaps 3 with 2, 2 with 1, and 1 with 0, and the rows formerly at 0 to
            // 2 shift down to 1 to 3.
            for (int j = a; j > 0; j--)
            {
                CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[j].Items[0].FindControl("CheckBox2");


                SwapRows(j, j - 1, dt);
                ConfigGridView.DataSource = dt;

                ConfigGridView.DataBind();
                CheckBox cb = (CheckBox)this.ConfigGridView.Rows[j - 1].Items[0].FindControl("CheckBox2");
                cb.Checked = true;


            }

            // After the move, CheckBox1 is ticked on every row from index a to the end.
            for (int k = a; k < ConfigGridView.Rows.Count; k++)
            {
                CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[k].Items[0].FindControl("CheckBox1");

                cb1.Checked = true;

            }

        }
    }
    /// <summary>
    /// Rebuilds a DataTable from the grid itself: one column per grid column using its Key and
    /// DataType, and one row per grid row copied cell by cell in column order. This is how moves
    /// persist across postbacks without going back to the session.
    /// </summary>
    public DataTable GetDataTable(WebDataGrid dg)
    {
        DataTable dt = new DataTable();

        for (int i = 0; i < dg.Columns.Count; i++)
        {
            DataColumn dc = new DataColumn(dg.Columns[i].Key, dg.Columns[i].DataType);
            dt.Columns.Add(dc);
        }
        for (int i = 0; i < dg.Rows.Count; i++)
        {
            DataRow dr = dt.NewRow();
            for (int j = 0; j < dg.Columns.Count; j++)
            {
                dr[j] = dg.Rows[i].Items[j].Value;
            }
            dt.Rows.Add(dr);
        }

        return dt;
    }

    /// <summary>
    /// Swaps two rows' values column by column through a spare row from NewRow, which is never
    /// added to the table. The swap is symmetric, so argument order does not matter, and the row
    /// count is unchanged.
    /// </summary>
    public void SwapRows(int sourceIndex, int destIndex, DataTable dataTable)
    {
        DataRow dr = dataTable.NewRow();

        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
            dr[i] = dataTable.Rows[destIndex][i];
            dataTable.Rows[destIndex][i] = dataTable.Rows[sourceIndex][i];
            dataTable.Rows[sourceIndex][i] = dr[i];
        }
    }

    /// <summary>
    /// Same guard as the up button: with fewer than two rows, nothing happens.
    /// </summary>
    protected void BtnDownButton_Click(object sender, EventArgs e)
    {
        int rows = ConfigGridView.Rows.Count;

        if (rows > 1)
        {
            UpdateConfigGridView1();
        }
    }


    /// <summary>
    /// Mirror of UpdateConfigGridView for moving down. The scan runs bottom-up and stops at the
    /// lowest row with CheckBox2 ticked. Each CheckBox1-ticked row below that point moves down one
    /// place, and a ticked bottom row is unticked instead.
    /// </summary>
    public void UpdateConfigGridView1()
    {
        int a = -1;
        int rows = ConfigGridView.Rows.Count;
        for (int i = rows - 1; i >= 0; i--)
        {
            CheckBox cb = (CheckBox)this.ConfigGridView.Rows[i].Items[0].FindControl("CheckBox1");
            CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[i].Items[0].FindControl("CheckBox2");
            if (cb1.Checked)
            {
                a = i;
                break;

            }
            else
            {

                if (cb.Checked)
                {
                    DataTable dt = GetDataTable(ConfigGridView);
                    // The last row cannot move further down, so only its tick is cleared.
                    if (i == rows - 1)
                    {
                        cb.Checked = false;
                    }
                    else
                    {
                        SwapRows1(i, i + 1, dt);
                        ConfigGridView.Columns.Clear();
                        ConfigGridView.DataSource = dt;
                        ConfigGridView.DataBind();
                        CheckBox cb2 = (CheckBox)this.ConfigGridView.Rows[i + 1].Items[0].FindControl("CheckBox1");
                        cb2.Checked = true;
                    }
                }
            }

        }

        // Unlike the up path, a = 0 still moves, since row 0 is not at the bottom. A row already
        // at the bottom makes the loop below run zero times.
        if (a >= 0)
        {
            DataTable dt = GetDataTable(ConfigGridView);
            ConfigGridView.Columns.Clear();
            ConfigGridView.DataSource = dt;
            // Sends the row to the last index. For example, with 5 rows and a = 1 it swaps 1 with
            // 2, 2 with 3, and 3 with 4, leaving the flagged row at index 4.
            for (int j = a; j <= ConfigGridView.Rows.Count - 2; j++)
            {
                CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[j].Items[0].FindControl("CheckBox2");


                SwapRows1(j, j + 1, dt);
                ConfigGridView.DataSource = dt;

                ConfigGridView.DataBind();
                CheckBox cb = (CheckBox)this.ConfigGridView.Rows[j + 1].Items[0].FindControl("CheckBox2");
                cb.Checked = true;


            }

            // Ticks CheckBox1 on every row above index a, that is, rows 0 to a - 1.
            for (int k = a; k > 0; k--)
            {
                CheckBox cb1 = (CheckBox)this.ConfigGridView.Rows[k - 1].Items[0].FindControl("CheckBox1");

                cb1.Checked = true;

            }

        }
    }

    /// <summary>
    /// Same column-by-column swap as SwapRows, used by the down path.
    /// </summary>
    public void SwapRows1(int sourceIndex, int destIndex, DataTable dataTable)
    {
        DataRow dr = dataTable.NewRow();

        for (int i = 0; i < dataTable.Columns.Count; i++)
        {
            dr[i] = dataTable.Rows[destIndex][i];
            dataTable.Rows[destIndex][i] = dataTable.Rows[sourceIndex][i];
            dataTable.Rows[sourceIndex][i] = dr[i];
        }
    }
}
