/*
 * Keeps a list of samples and the most recently added one.
 */
using System.Collections.Generic;



namespace LWNextGenerationIISO
{
    public class Results
     {
        private List<LW_INTF_SAMPLE> theSampleList;
        private LW_INTF_SAMPLE currentResult; 

         public List<LW_INTF_SAMPLE> TheSampleList
         {
             get 
             { 
                 return theSampleList;
             }
             set
             {
                 theSampleList=value;
             }
         }

         public LW_INTF_SAMPLE CurrentResult
         {
             get      
             {
                 return currentResult;
             }

         }

        public Results()
        {
            theSampleList = new List<LW_INTF_SAMPLE>();
        }

        /// <summary>
        /// Appends an empty sample and makes it CurrentResult, which is null until the first call;
        /// replacing TheSampleList does not reset it.
        /// </summary>
        public void  Add()
        {
            currentResult = new LW_INTF_SAMPLE();
            theSampleList.Add(currentResult);
     }


     }
}
