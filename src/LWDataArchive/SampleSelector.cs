/*
 * Runs a SQL query on the connection held by an IConnectionManager and streams the result rows to
 * a callback in batches of up to ten. GetSamples opens the manager's connection and builds a
 * DataTable whose columns copy the reader's schema. It fills that table row by row and passes one
 * reused SampleData to NotifySamplesReceived whenever a batch is full or the rows run out. A last
 * call with no table and IsProcessing false marks the end. The same table instance is handed over
 * each time and cleared after each call, so the callback must read the rows before it returns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWDataArchive
{
    internal class SampleSelector : ISampleSelector
    {
        private readonly IConnectionManager connManager;
        private string query;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleSelector"/> class.
        /// </summary>
        /// <param name="connManager">The ConnManager.</param>
        public SampleSelector(IConnectionManager connManager)
        {
            this.connManager = connManager;
            // Query stays empty until GetSamples runs, then holds the last statement passed in.
            this.query = string.Empty;
        }

        #region Properties

        /// <summary>
        /// Gets the ConnManager.
        /// </summary>
        /// <value>The conn manager.</value>
        public IConnectionManager ConnManager
        {
            get
            {
                return this.connManager;
            }
        }

        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <value>The query.</value>
        public string Query
        {
            get { return this.query; }
        }

        #endregion

        #region ISampleSelector Members

        /// <summary>
        /// Gets the samples.
        /// </summary>
        /// <param name="sampleQuery">The samplequery.</param>
        /// <param name="callback">The callback.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public void GetSamples(string sampleQuery, ISampleArchiveCallBack callback)
        {
            // The statement is stored first so Query reports it even if executing it throws.
            query = sampleQuery;
            DataTable sampleTable = null;
            OleDbConnection dbConnection = null;
            Console.WriteLine("method call");
            int count = 0;
            try
            {
                sampleTable = new DataTable();
                sampleTable.Locale = CultureInfo.InvariantCulture;
                sampleTable.TableName = "SAMPLES";
                dbConnection = this.connManager.TheConnection;
                dbConnection.Open();
                using (OleDbCommand cmd = new OleDbCommand(query, dbConnection))
                {
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        using (SampleData sampleData = new SampleData())
                        {
                            if (reader != null)
                            {
								int reccount = 0;
                                // The first row is read on its own because the table's columns
                                // must come from the schema before any row can be copied; with an
                                // empty result no columns are built and no batch is sent.
                                if (reader.Read())
                                {
                                    using (DataTable schemaTable = reader.GetSchemaTable())
                                    {
                                        for (int colCount = 0; colCount < schemaTable.Rows.Count; colCount++)
                                        {
                                            // Each column's type comes from the schema's DataType
                                            // text, resolved by Type.GetType, for example
                                            // "System.Int32".
                                            sampleTable.Columns.Add(schemaTable.Rows[colCount]["ColumnName"].ToString(), Type.GetType(schemaTable.Rows[colCount]["DataType"].ToString()));
                                        }
                                    }
                                    DataRow dataRow = sampleTable.NewRow();

                                    // Copy this row into the target row.
                                    for (int colIndex = 0; colIndex < reader.FieldCount; colIndex++)
                                    {
                                        dataRow[colIndex] = reader[colIndex];
                                    }
                                    sampleTable.Rows.Add(dataRow);
									 // The first row counts toward the first batch, so reccount is
									 // 1 when the loop starts.
									 reccount++;
                                    count++;
                                }

                                while (reader.Read())
                                {
                                    DataRow dataRow = sampleTable.NewRow();
                                    // Copy this row into the target row.
                                    for (int colIndex = 0; colIndex < reader.FieldCount; colIndex++)
                                    {
                                        dataRow[colIndex] = reader[colIndex];
                                    }
                                    sampleTable.Rows.Add(dataRow);
                                    reccount++;
                                    // For 25 rows, the 10th row fills the first batch, the 20th
                                    // the second, and the last 5 are sent after the loop, leaving
                                    // count at 25.
                                    if (reccount == 10)
                                    {
                                        sampleData.DtSample = sampleTable;
                                        sampleData.IsProcessing = true;
                                        callback.NotifySamplesReceived(sampleData);
                                        reccount = 0;
                                        // Clearing rows keeps the columns, so the next batch
                                        // reuses the same schema.
                                        sampleTable.Rows.Clear();
                                    }
                                    count++;
                                }
								// A partial batch is sent here; when the row total is a multiple
								// of ten, reccount is 0 and nothing extra goes out.
								if (reccount > 0)
								{
                                    sampleData.DtSample = sampleTable;
                                    sampleData.IsProcessing = true;
                                    callback.NotifySamplesReceived(sampleData);
                                    sampleTable.Rows.Clear();
								}
                                Console.WriteLine(count.ToString(CultureInfo.InvariantCulture));
                            }
                            /* Here we send IsProcessing = false as we are done with the sending of 
                             * samples for the perticular variables. We could have done this call
                             * only. But is kept the previous as is for legacy code. 
                             */ 
                            sampleData.DtSample = null;
                            // This end signal is sent even when the query returned no rows.
                            sampleData.IsProcessing = false;
                            callback.NotifySamplesReceived(sampleData);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed here whether reading finished or threw, so the
                // manager's connection can be opened again by a later call.
                if (dbConnection.State == ConnectionState.Open)
                {
                    dbConnection.Close();
                }
                if (sampleTable != null)
                {
                    // The table is disposed only after every callback has returned, so a DtSample
                    // reference kept past the callback points to a disposed table.
                    sampleTable.Dispose();
                }
            }
        }
        #endregion
    }
}
