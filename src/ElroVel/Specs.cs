/*
 * Holds the list of Spec entries that a SpecEngine subclass fills in LoadSpecs or writes out in
 * AddSpecs; the constructor starts it empty, so it is not null unless reassigned.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ElroVel
{
    public class Specs
    {
        private Database theConnection;
        private List<Spec> theSpecList;

        public Database TheConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }

        public List<Spec> TheSpecList
        {
            get { return theSpecList; }
            set { theSpecList = value; }
        }

        public Specs()
        {
            theSpecList = new List<Spec>();
        }
    }
}
