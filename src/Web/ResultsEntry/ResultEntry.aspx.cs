/*
 * Builds the results grid from a DataTable at runtime: each table column not already on the grid
 * gets a 150-pixel bound column and left-fixing settings, then the table is bound, grid columns 1
 * and 2 are pinned, read-only and styled, and SrNo is hidden. The table is kept in Session under
 * "ResultDataTable", and SrNo becomes the row key. So the table needs a SrNo column and the grid
 * needs at least three columns. A separate helper reads a system-option flag from the database as
 * a bool.
 */
using System; 
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Infragistics.Web.UI.GridControls; 

public partial class Result_ResultEntry : System.Web.UI.Page 
{
    private void AddingFrozenColumns(DataTable ResultDataTable)
    {
        try
        {
            // Column fixing stays off while columns are added and is switched back on once the
            // loop ends.
            gridSampleRes.Behaviors.ColumnFixing.Enabled = false;

            Dictionary<string, bool> colDetails = new Dictionary<string, bool>();

            for (int i = 0; i < ResultDataTable.Columns.Count; i++)
            {
                BoundDataField TemplateField = new BoundDataField(true);
                DataColumn Col = ResultDataTable.Columns[i];

                TemplateField.DataFieldName = Col.ColumnName;
                TemplateField.Key = Col.ColumnName;
                TemplateField.Header.Text = Col.ColumnName;
                TemplateField.Width = Unit.Pixel(150);

                // Columns already on the grid are skipped, so a repeat call neither duplicates
                // grid keys nor adds them to colDetails.
                if (gridSampleRes.Columns.FromKey(Col.ColumnName) == null)
                {
                    gridSampleRes.Columns.Add(TemplateField);

                    // Only the first three table columns (indices 0 to 2) show a fix button. For a
                    // table SrNo, A, B, C, only C gets false.
                    if (i < 3)
                    {
                        colDetails.Add(Col.ColumnName, true);
                    }

                    else
                    {
                        colDetails.Add(Col.ColumnName, false);
                    }

                    // The accumulated dictionary is passed on every iteration, so the n-th new
                    // column adds n settings entries, one for each column collected so far.
                    addFixedColumn(gridSampleRes, colDetails);
                }
            }

            gridSampleRes.Behaviors.ColumnFixing.Enabled = true;

            Session["ResultDataTable"] = ResultDataTable;

            gridSampleRes.DataKeyFields = "SrNo";

            BindResultGrid(ResultDataTable);
           
      
            // These indices are grid positions, which match table positions only when the grid had
            // no columns before this call.
            FixedColumnInfo fci1 = new FixedColumnInfo(gridSampleRes.Columns[1].Key);

            FixedColumnInfo fci2 = new FixedColumnInfo(gridSampleRes.Columns[2].Key);

            fci1.FixLocation = FixLocation.Left;

            fci2.FixLocation = FixLocation.Left;

            // Clearing first leaves exactly these two columns fixed on the left.
            gridSampleRes.Behaviors.ColumnFixing.FixedColumns.Clear();

            gridSampleRes.Behaviors.ColumnFixing.FixedColumns.Add(fci1);

            gridSampleRes.Behaviors.ColumnFixing.FixedColumns.Add(fci2);

            gridSampleRes.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(new EditingColumnSetting { ColumnKey = gridSampleRes.Columns[1].Key, ReadOnly = true });

            gridSampleRes.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(new EditingColumnSetting { ColumnKey = gridSampleRes.Columns[2].Key, ReadOnly = true });

            gridSampleRes.Columns[1].CssClass = "Grid_CellBackColor_LightGray";

            gridSampleRes.Columns[2].CssClass = "Grid_CellBackColor_LightGray";

            gridSampleRes.Columns["SrNo"].Hidden = true;
            // These assignments replace the gray CSS class set just above, so colExplWidth is the
            // class that remains.
            gridSampleRes.Columns[1].CssClass = "colExplWidth";
            gridSampleRes.Columns[2].CssClass = "colExplWidth";

            SettingColorToGrid();
        }
        catch
        {
           
            throw;
        }
    }

    private void BindResultGrid(DataTable ResultDataTable)
    {
        try
        {
            if (ResultDataTable != null)
            {
                gridSampleRes.DataSource = ResultDataTable;
                gridSampleRes.DataBind();
            }
            else
            {
                // Binding null empties the grid, and the sample count and Save button are reset to
                // match.
                gridSampleRes.DataSource = null;
                gridSampleRes.DataBind();
                Session["NumberOfSamples"] = 0;
                btnSave.Enabled = false;
            }
        }
        catch
        {
            throw;
        }
    }

    private void addFixedColumn(WebDataGrid grid, Dictionary<string, bool> KeyName)
    {
        try
        {
            // The behavior is fetched or created, but the settings below are added through
            // grid.Behaviors.ColumnFixing.
            ColumnFixing fixBehavior = grid.Behaviors.GetBehavior<ColumnFixing>();
            if (fixBehavior == null)
            {
                fixBehavior = grid.Behaviors.CreateBehavior<ColumnFixing>();
            }

            ColumnSetting ColumnSetting = new ColumnSetting();

            foreach (KeyValuePair<string, bool> Column in KeyName)
            {

                ColumnFixingSetting cs = new ColumnFixingSetting();
                cs.EnableFixing = true;
                cs.ColumnKey = Column.Key;
                cs.FixLocation = FixLocation.Left;
                cs.ShowFixButton = Column.Value;
                grid.Behaviors.ColumnFixing.ColumnSettings.Add(cs);
            }


            
        }
        catch (Exception)
        {
        }
    }

    private bool ShowContainerTestAvailable(string value)
    {
        bool ContainerAvailable = false;
        string strSql = string.Empty;
        try
        {
            strSql = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='@CODE_IN_RESULTS'";
            object codeInResults = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(strSql, DBType));

            // A null scalar (no matching row) gives false. Otherwise the value is converted to int
            // and mapped to bool by ConvertIntToBool.
            ContainerAvailable = (codeInResults != null) ? LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(codeInResults)) : false;

        }
        catch (Exception ex)
        {
            // The SQL text is attached under LASTSQL unless a non-null value is already there, so
            // callers can read the failing statement from ex.Data.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSql, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSql, DBType);
            }
            throw ex;
        }

        return ContainerAvailable;
    }
}
