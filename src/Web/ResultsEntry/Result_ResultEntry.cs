/*
 * Colors every cell of the result-entry grid gridSampleRes by setting a CSS class, using the
 * samples, analyses and results of the SIMC object held in session. The grid is read as one block
 * of MaxValue rows per sample. The first row of a block is colored by whether a result exists and
 * what violation it carries. Later rows are colored by their label in column 2 and by whether the
 * analysis has a result. Columns are matched to analyses by comparing each column key with an
 * analysis code, and keys starting with "#", "$" or "!" get fixed colors. The method reads the
 * session keys SIMCOBJ, NumberOfSamples, MaxValue and USE_62_PLATFORM, and needs the grid's rows
 * and columns to be built before it runs.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWSIMCServer;
using LWPlatform;
using ElroVel;


public partial class Result_ResultEntry : System.Web.UI.Page
{
	/// <summary>
	/// Setting colors of cell depending on error priority, CONF : Audit trail display,CONF : Result limit display
	/// </summary>
	void SettingColorToGrid()
	{
		// Any exception thrown inside, such as a missing session key or an index past a
		// collection's end, is caught below and logged, so the grid keeps only the classes set
		// before the failure.
		try
		{
			 // Stores the session's SIMC object in the page field theSIMC; the sample index i
			 // below indexes its SampGroup.Samps, so the sample order there must match the order
			 // of row blocks in the grid.
			 theSIMC = (SIMC)Session["SIMCOBJ"];
			 // Calling ToString on a missing session entry throws, which lands in the catch and
			 // leaves the grid uncolored.
			 int nSamples = Convert.ToInt32(Session["NumberOfSamples"].ToString());
			 // MaxValue is the number of grid rows given to each sample; with MaxValue 4, sample 0
			 // uses rows 0 to 3 and sample 1 uses rows 4 to 7.
			 int nMaxValue = Convert.ToInt32(Session["MaxValue"].ToString());
			 // First row of the current sample's block, advanced by MaxValue after each sample.
			 int nRowNumber = 0;
			 // Loops over the sample count from session, not over the grid rows; a count larger
			 // than SampGroup.Samps makes Samps[i] throw into the catch.
			 for (int i = 0; i < nSamples ; i++)
			 {
				 for (int j = 0; j < nMaxValue; j++)
				 {
					 // Absolute grid row: for nMaxValue 4, i 2 and j 1, nRowNumber is 8 and the
					 // row is 9.
					 int nRowIndex = nRowNumber + j ;
					 // Rows past the end of the grid are skipped, so a grid shorter than samples
					 // times MaxValue does not throw here.
					 if (nRowIndex < this.gridSampleRes.Rows.Count)
					 {
						 // Columns 0 to 2 are not colored; column 2 holds the row label that the
						 // detail rows below are switched on.
						 for (int nColumn = 3; nColumn < this.gridSampleRes.Columns.Count; nColumn++) // RESULT ENTRY: Color for analytes on grids( result entry, quick result entry)
						 {
							 // j 0 is the first row of a sample's block and is colored from the
							 // result state; rows with j above 0 are colored from their label in
							 // column 2.
							 if (j == 0)
							 {
								 // A sample with no analyses gets gray in every column of its
								 // first row.
								 if (theSIMC.SampGroup.Samps[i].Analyses.Count > 0)
								 {
									 // When ISExistsAnalysis returns false for this sample and
									 // column key, the cell is gray.
									 if (ISExistsAnalysis(i, gridSampleRes.Columns[nColumn].Key))
									 {
										 // Every analysis whose code equals the column key sets
										 // the class, so with duplicate codes the last match wins;
										 // if none match, the cell keeps the class it already had.
										 for (int nAnIndex = 0; nAnIndex < theSIMC.SampGroup.Samps[i].Analyses.Count; nAnIndex++)
										 {
											 // AnalysisCode is compared as text through ToString,
											 // so it must equal the column key exactly.
											 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].AnalysisCode.ToString() == gridSampleRes.Columns[nColumn].Key)
											 {
												 //checking whether it is sample info fields or batch analysis fields or rep.sample code label.
												 if (gridSampleRes.Columns[nColumn].Key.StartsWith("#")
													 || gridSampleRes.Columns[nColumn].Key.StartsWith("$")
													 || gridSampleRes.Columns[nColumn].Key.StartsWith("!"))
												 {
													 // Keys starting with "$" or "!" show purple when the
													 // cell reads exactly "-Done-" and white otherwise;
													 // keys starting with "#" are dark gray whatever the
													 // value.
													 if (gridSampleRes.Columns[nColumn].Key.StartsWith("$") ||
														 gridSampleRes.Columns[nColumn].Key.StartsWith("!"))
													 {
														 // Convert.ToString turns a null cell value into an
														 // empty string, so an empty cell gets white instead
														 // of throwing.
														 if (Convert.ToString(gridSampleRes.Rows[nRowIndex].Items[nColumn].Value) == "-Done-")
														 {
															 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Purple";
														 }
														 else
														 {
															 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_White";
														 }
													 }
													 else
													 {
														 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
													 }

												 }
												 else
												 {
													 // Only the first analyte and its first result decide
													 // the color; an analysis with no analyte, no result
													 // or an empty result string is white.
													 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
													 {
														 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
														 {
															 if (!string.IsNullOrEmpty(theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results[0].Result))  //If there is result 
															 {
																 // A VIOLType above 0 picks a color from the
																 // violation; zero or a negative value with a result
																 // present gives purple at the else branch.
																 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results[0].VIOLType > 0)   //Check whether violation occurs
																 {
																	 //USE_62_PLATFORM
																	 if (Convert.ToBoolean(Session["USE_62_PLATFORM"]))
																	 {
																		  // With USE_62_PLATFORM set, severity comes from the
																		  // spec looked up for this VIOLType through a new
																		  // ValidateSampleSpecs on theConn, created for each
																		  // violating cell; Convert.ToBoolean treats a missing
																		  // session entry as false, which chooses the direct
																		  // mapping below.
																		  ValidateSampleSpecs objValidateSampleSpecs = new ValidateSampleSpecs(theConn);
																		  // If the returned spec or its Severity is null, the
																		  // ToUpper call throws and the catch ends the whole
																		  // coloring pass.
																		  ElroVel.Spec theSpec = objValidateSampleSpecs.GetSpecNameAndSeverity(theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results[0].VIOLType);
																		  // Severity is upper-cased, so "h" and "H" both give
																		  // crimson; "M" gives yellow, and "L" or any other
																		  // value gives purple.
																		  switch (theSpec.Severity.ToUpper())
																		  {
																			  case "H":
																				  gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Crimson";
																				  break;
																			  case "M":
																				  gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Yellow";
																				  break;
																			  case "L":
																			  default:
																				  gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Purple";
																				  break;
																		  }
																	 }
																	 else
																	 {
																		 // Without the platform flag, VIOLType maps directly:
																		 // AREAREJT and SPECIFI to crimson, AREAQUAL and
																		 // SPECMINM to yellow, PAMLIMIT to purple. Any other
																		 // value matches no case and leaves the cell's class
																		 // as it was.
																		 switch (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results[0].VIOLType)
																		 {
																			 case (int)ErrorType.AREAREJT:
																			 case (int)ErrorType.SPECIFI:
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Crimson";
																				 break;
																			 case (int)ErrorType.AREAQUAL: //Qualifier
																			 case (int)ErrorType.SPECMINM:
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Yellow";
																				 break;
																			 case (int)ErrorType.PAMLIMIT:
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Purple";
																				 break;
																		 }
																	 }
																 }
																 else
																 {
																	 // A result with no violation is purple, the same
																	 // class as a low-severity violation.
																	 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Purple";
																 }
															 }
															 else
															 {
																 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_White";
															 }
														 }
														 else
														 {
															 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_White";
														 }
													 }
													 else
													 {
														 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_White";
													 }
												 }

											 }
										 }
									 }
									 else
									 {
										 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Gray";
									 }
								 }
								 else
								 {
									 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Gray";
								 }
							 
							 }
							 else
							 {
								 // Detail rows use the same gray for a sample without analyses or
								 // for a column where ISExistsAnalysis is false.
								 if (theSIMC.SampGroup.Samps[i].Analyses.Count > 0)  //CONF : Audit trail display, CONF : Result limit display
								 {
									 if (ISExistsAnalysis(i, gridSampleRes.Columns[nColumn].Key))
									 {
										 for (int nAnIndex = 0; nAnIndex < theSIMC.SampGroup.Samps[i].Analyses.Count; nAnIndex++)
										 {
											 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].AnalysisCode.ToString() == gridSampleRes.Columns[nColumn].Key)
											 {
												 //checking whether it is sample info fields or batch analysis fields or rep.sample code label.
												 if (gridSampleRes.Columns[nColumn].Key.StartsWith("#")
													 || gridSampleRes.Columns[nColumn].Key.StartsWith("$"))
												 {
													 // On detail rows only "$" and "#" keys get fixed
													 // colors, "$" purple and "#" dark gray; a key
													 // starting with "!" goes on to the label checks
													 // below.
													 if (gridSampleRes.Columns[nColumn].Key.StartsWith("$"))
													 {
														 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Purple";
													 }
													 else
													 {   //"#" text
														 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
													 }

												 }
												 else
												 {
													 // A detail row with no label value in column 2 is
													 // gray.
													 if (gridSampleRes.Rows[nRowIndex].Items[2].Value != null)
													 {
														 // A label can only turn sky blue when the analysis
														 // has a first analyte with at least one result;
														 // otherwise the row is dark gray.
														 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)  //CONF : Audit trail display, CONF : Result limit display
														 {
															 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0) //Result count >0
															 {
																 // The label text must match a case exactly,
																 // including case and spacing; a listed label gives
																 // sky blue, and any other label reaches default and
																 // gives dark gray.
																 switch (gridSampleRes.Rows[nRowIndex].Items[2].Value.ToString())
																 {
																	 //Checking Result limits
																	 case "Analysis start date":
																		 // These checks repeat the ones enclosing the switch,
																		 // and nothing changes in between, so once the outer
																		 // guards have passed this case always ends in sky
																		 // blue.
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
																		 {
																			 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0) //Result count >0
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																			 }
																			 else
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																			 }
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analysis start time":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
																		 {
																			 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)  //Result count >0
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																			 }
																			 else
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																			 }
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analysis end date":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
																		 {
																			 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0) //Result count >0
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																			 }
																			 else
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																			 }
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analysis end time":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
																		 {
																			 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0) //Result count >0
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																			 }
																			 else
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																			 }
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analysis MDL":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0)
																		 {
																			 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0) //Result count >0
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																			 }
																			 else
																			 {
																				 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																			 }
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 // From here each case tests both conditions in one
																	 // expression, with the same outcome as the nested
																	 // form above.
																	 case "Analysis due date (RO)":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analyst assigned to (RO)":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Instruments assigned to(RO)"://CONF : Result limit display
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "PAM reporting limit (RO)":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Validated indicator(RO)":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Analyst initials":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Dilution factor":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Method PQL":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "PAM dilution factor":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Qualifier":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 case "Secondary result":
																		 if (theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes.Count > 0 &&
																			 theSIMC.SampGroup.Samps[i].Analyses[nAnIndex].Analytes[0].Results.Count > 0)
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_SkyBlue";
																		 }
																		 else
																		 {
																			 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 }
																		 break;
																	 default:
																		 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
																		 break;
																 }
															 }
															 else
															 {
																 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
															 }
														 }
														 else
														 {
															 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_DarkGray";
														 }
													 }
													 else
													 {
														 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Gray";
													 }
												 }
											 }
										 }
									 }
									 else
									 {
										 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Gray";
									 }
								 }
								 else
								 {
									 gridSampleRes.Rows[nRowIndex].Items[nColumn].CssClass = "Grid_CellBackColor_Gray";
								 }
							 }
						 }
					 }
				 }
				 // Moves to the next sample's block even when all of this block's rows were past
				 // the grid's end, which keeps the row arithmetic in step with the sample index.
				 nRowNumber = nRowNumber + nMaxValue;
			 }
		}
		catch (Exception exp)
		{
			// The error is written to the database log with Fundamental level and RESULT_ENTRY
			// type and is not rethrown, so the page still renders with whatever coloring was done.
			LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.Fundamental.ToString(), LWPlatform.Error.LOG_TYPE.RESULT_ENTRY.ToString());
		}
   }
}
