/*
 * Lists rule names by reflecting over the public methods of the runtime LWCustomRules type,
 * leaving out its own and Object's methods. It also offers a rule check and a sample rule class.
 */
using System;
using System.Collections;
using System.Reflection;
using LWPlatform;
namespace LWPlatform
{
    internal class CustomSampleRules
    {
        public bool CustomSampHasNoPendingTest(string SampleNo)
        {
            // Returns true for any sample number, including null.
            return true;
        }

        public CustomSampleRules()
        {

        }
    }

    public class LWCustomRules
    {
        public string[] GetRules(string strLWObjectTpye)
        {
            MethodInfo[] objMethods;
            ArrayList arrList = new ArrayList();
            string[] strRules = new string[0];
            try
            {
                // GetType() gives the runtime type, so public methods a derived class adds are
                // listed too; inherited statics are skipped without FlattenHierarchy. On a plain
                // LWCustomRules the filter leaves nothing, so the result is empty.
                objMethods = GetType().GetMethods();

                foreach (MethodInfo objMethod in objMethods)
                {
                    // don't include the objects
                    if (objMethod.Name != "GetRules" &&
                       objMethod.Name != "CheckRule" &&
                       objMethod.Name != "ToString" &&
                       objMethod.Name != "GetHashCode" &&
                       objMethod.Name != "GetType" &&
                       objMethod.Name != "Equals")
                    {
                        // put in array
                        arrList.Add(objMethod.Name);
                    }
                }

                // put it in a string array
                strRules = (string[])arrList.ToArray(typeof(string));
            }
            catch (Exception objException)
            {
                LWErrorHandler.LogErrorToDB(objException, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.IMPORT_EXPORT.ToString());
                // After logging, the names gathered before the exception are still returned
                // instead of rethrowing.
                strRules = (string[])arrList.ToArray(typeof(string));
            }

            return strRules;
        }

        public bool CheckRule(string Rule, LWObjects objLWObject)
        {
            // Nothing changes this value, so every call returns false.
            bool blnResult = false;
            Rule.ToUpper();
            return blnResult;
        }
    }
}
