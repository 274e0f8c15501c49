/*
 * Turns a rule name and an LWObjects item into a result from the sample, QA/QC batch or custom
 * rule classes. GetRules finds rule names by reflecting over the public methods of the rule class
 * chosen by object type, then appends the names supplied by the custom rules. Both CheckRule
 * overloads send a named rule to a boolean check keyed by the object's SAMPNO or BATCHID value.
 * GetRuleCriteria returns a string from QAQCBatchRules for state-named rules. Exceptions are
 * passed to LWErrorHandler.LogErrorToDB and become false, empty or partial results instead of
 * being rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using LWPlatform;
namespace LWPlatform
{
    public class LWRules
    {
        /// <summary>
        /// The four rule holders are created with each LWRules instance and shared by every method.
        /// Names that no switch case matches fall through to objCustomRules, or to
        /// objQAQCBatchRules for QAQCBATCH objects in the optional-argument CheckRule.
        /// </summary>
        private SampleRules objSampleRules = new SampleRules();
        private ReportTemplateRules objReportTemplate = new ReportTemplateRules();
        private LWCustomRules objCustomRules = new LWCustomRules();
        private QAQCBatchRules objQAQCBatchRules = new QAQCBatchRules();

        public string[] GetRules(string LWObjectTpye)
        {
           string [] customRules = null;
           System.Reflection.MethodInfo[] ur=null;  
           ArrayList Rules = new ArrayList();
           String[] LWRules = (String[])Rules.ToArray(typeof(string));

            try
           {
               ur = this.GetType().GetMethods();
               switch (LWObjectTpye )
               {
                   case "SAMPLE":
                       ur =objSampleRules.GetType().GetMethods();
                       break;
                   case "REPORTTEMPLATE":
                       ur=objReportTemplate.GetType().GetMethods();
                       break;
                   case "QAQCBATCH":
                       ur =objQAQCBatchRules.GetType().GetMethods();
                       break;
               }
                   foreach (System.Reflection.MethodInfo us in ur)
                   {
                       // Skips the dispatch methods and the Object members. The LastIndexOf test
                       // drops repeated names from overloads: SampDoNotReport exists with one and
                       // with two string parameters, so reflection returns two entries but only
                       // one name is kept.
                       if (us.Name != "GetRules" && us.Name != "CheckRule" && us.Name != "ToString" && us.Name != "GetHashCode" && us.Name != "GetType" && us.Name != "Equals" && us.Name != "ExecuteRule" && Rules.LastIndexOf(us.Name.Trim()) < 0)
                       {
                           Rules.Add(us.Name.Trim());
                       }
                   }  

               customRules = objCustomRules.GetRules(LWObjectTpye);
               for (int i = 0; i < customRules.GetLength(0); i++)
               {
                    Rules.Add (customRules[i].ToString().Trim());
               }  
               LWRules = (String[])Rules.ToArray(typeof(string));
               return LWRules; 
           }
           catch (Exception ex)
           {
               LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERROR.ToString());
               return LWRules;
           }
           
        }

        /// <summary>
        /// The rule name is upper-cased before matching, so "sampDoNotReport" and "SAMPDONOTREPORT"
        /// both hit the same case. A null Rule throws inside the try and yields false.
        /// </summary>
        public bool CheckRule(string Rule, LWObjects LWObject, string queryCriteria = "", List<ExpandoObject> data = null)
        {
           
            try
            {
                
                switch (Rule.ToUpper())
                {
                    case "SAMPAUTOVALIDATED":
                        // Each of the five sample rules applies only to objects whose type
                        // upper-cases to SAMPLE. Any other object gets false and is never passed
                        // to the custom rules. The rule receives the string form of the SAMPNO key
                        // value.
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampAutoValidated (LWObject.getUniqueKeyValuePair["SAMPNO"].ToString()) ;
                        }
                        else
                        {
                            return false;
                        }
                        
                    case "SAMPDONOTREPORT":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotReport(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString()) ;
                        }
                        else
                        {
                            return false;
                        }
                    case "SAMPDONOTINVOICE":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotInvoice(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString());
                        }
                        else
                        {
                            return false;
                        }
                        
                    case "SAMPDONOTVALIDATE":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotValidate(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString());
                        }
                        else
                        {
                            return false ;
                        }
                        
                    case "SAMPHASNOPENDINGTEST":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampHasNoPendingTest(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString());
                        }
                        else
                        {
                            return false ;
                        }
                    default:
                        // Only this overload routes unmatched names for QAQCBATCH objects to
                        // ExecuteRule. It uses the BATCHID key and forwards queryCriteria and
                        // data, which default to "" and null. Every other object type goes to the
                        // custom rules with the rule name and object only.
                        if (LWObject.getType.ToUpper() == "QAQCBATCH")
                        {
                            return objQAQCBatchRules.ExecuteRule(LWObject.getUniqueKeyValuePair["BATCHID"].ToString(), queryCriteria, data);
                        }
                       else
                        {
                               return objCustomRules.CheckRule(Rule, LWObject) ;
                        }
                    
                   
                }
               
            }
            catch(Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works like the overload above, but passes ConnectionString to four of the sample checks.
        /// SampAutoValidated is still called with the sample number alone. Every unmatched name
        /// goes to the custom rules whatever the object type, and ConnectionString is not forwarded
        /// to them.
        /// </summary>
        public bool CheckRule(string Rule, LWObjects LWObject,string ConnectionString)
        {
            try
            {
                switch (Rule.ToUpper())
                {
                    case "SAMPAUTOVALIDATED":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampAutoValidated(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString());
                        }
                        else
                        {
                            return false;
                        }

                    case "SAMPDONOTREPORT":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotReport(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString(),ConnectionString);
                        }
                        else
                        {
                            return false;
                        }
                    case "SAMPDONOTINVOICE":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotInvoice(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString(),ConnectionString);
                        }
                        else
                        {
                            return false;
                        }

                    case "SAMPDONOTVALIDATE":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampDoNotValidate(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString(),ConnectionString);
                        }
                        else
                        {
                            return false;
                        }

                    case "SAMPHASNOPENDINGTEST":
                        if (LWObject.getType.ToUpper() == "SAMPLE")
                        {
                            return objSampleRules.SampHasNoPendingTest(LWObject.getUniqueKeyValuePair["SAMPNO"].ToString(),ConnectionString);
                        }
                        else
                        {
                            return false;
                        }
                    default:
                        return objCustomRules.CheckRule(Rule, LWObject);
                }

            }
            catch (Exception ex)
            {
                // This logging overload takes the exception message, the Windows Forms product
                // name, the executing assembly's full name (passed twice), this object's
                // ToString(), the method name and the same connection string. The error is
                // recorded through the caller's connection.
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), 
                    Error.SECURITY_LEVEL.ERROR.ToString(), 
                    Error.LOG_TYPE.ERROR.ToString(),
                    System.Windows.Forms.Application.ProductName,
                    System.Reflection.Assembly.GetExecutingAssembly().FullName , 
                    System.Reflection.Assembly.GetExecutingAssembly().FullName ,
                    ToString() ,
                    "CheckRule",
                    ConnectionString);
                return false;
            }
        }

        /// <summary>
        /// Maps twelve state rule names, eight for samples and four for analyses, onto strings
        /// built by QAQCBatchRules. The match ignores case, so "sampleInPendingState" returns
        /// SampleInPendingState().
        /// </summary>
        public string GetRuleCriteria(string Rule, LWObjects LWObject)
        {
            try
            {
                switch (Rule.ToUpper())
                {
                    case "SAMPLEINPENDINGSTATE":
                        return objQAQCBatchRules.SampleInPendingState();  
                       
                    case "SAMPLENOTINPENDINGSTATE":
                        return objQAQCBatchRules.SampleNotInPendingState() ;
                        
                    case "SAMPLEINCOMPLETEDSTATE":
                        return objQAQCBatchRules.SampleInCompletedState() ;
                      
                    case "SAMPLENOTINCOMPLETEDSTATE":
                        return objQAQCBatchRules.SampleNotInCompletedState() ;
                       
                    case "SAMPLEINVALIDATEDSTATE":
                        return objQAQCBatchRules.SampleInValidatedState()  ;
                      
                    case "SAMPLENOTINVALIDATEDSTATE":
                        return objQAQCBatchRules.SampleNotInValidatedState() ;
                       
                    case "SAMPLEINREPORTEDSTATE":
                        return objQAQCBatchRules.SampleInReportedState() ;
                      
                    case "SAMPLENOTINREPORTEDSTATE":
                        return objQAQCBatchRules.SampleNotInReportedState() ;
                       
                    case "ANALYSISINPENDINGSTATE":
                        return objQAQCBatchRules.AnalysisInPendingState() ;
                      
                    case "ANALYSISNOTINPENDINGSTATE":
                        return objQAQCBatchRules.AnalysisNotInPendingState() ;
                      
                    case "ANALYSISINCOMPLETEDSTATE":
                        return objQAQCBatchRules.AnalysisInCompletedState() ;
                      
                    case "ANALYSISNOTINCOMPLETEDSTATE":
                        return objQAQCBatchRules.AnalysisNotInCompletedState() ;
                      
                    
                    // An unknown rule name gives string.Empty, which is also what a caught
                    // exception gives, so callers cannot tell these two outcomes apart by the
                    // return value.
                    default:
                        return string.Empty;
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return string.Empty;
            }
        }
    }
}
