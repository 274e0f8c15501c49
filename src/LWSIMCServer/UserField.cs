/*
 * A CustomField subtype that adds only constructors. Its private parameterless constructor lets
 * DeepCopy build instances, and the base CustomField fields are then copied by that special case.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public class UserField : CustomField
    {

        #region Constructors

        private UserField()
        {
        }

        public UserField(Database theConnection)
            : base(theConnection)
        {
        }

        public UserField(string name, string abbreviation, string dataType, int width, string currentValue, Database theConnection)
            : base(name, abbreviation, dataType, width, currentValue, theConnection)
        {
		}

        #endregion
    }
}
