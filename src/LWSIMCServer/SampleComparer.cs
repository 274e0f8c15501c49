/*
 * Orders Sample objects by their SampNo values, ascending by default and reversed when Order is
 * set to Descending. Compare reads SampNo from both samples and passes the pair to
 * CompareTwoObjects, which picks a comparison from the runtime type of the first value. Two
 * strings that both start with "SAMPNO", in any letter case, have that prefix removed and are
 * compared as integers, so sample numbers sort numerically rather than alphabetically.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LWSIMCServer
{
    /// <summary>
    /// This class is used to sort the List of Sample objects
    /// passed to a method
    /// </summary>
    public class SampleComparer : IComparer<Sample>
    {
        /// <summary>
        /// Direction used by Compare; any value other than Ascending or Descending makes every pair
        /// compare as equal.
        /// </summary>
        private SortOrder orderOfSort;

        public SortOrder Order
        {
            get
            {
                return orderOfSort;
            }
            set
            {
                orderOfSort = value;
            }
        }

        public SampleComparer()
        {
            //by default set the sort order as Ascending
            orderOfSort = SortOrder.Ascending;
        }

        /// <summary>
        /// This method is used to compare two objects
        /// </summary>
        /// <param name="sample1"></param>
        /// <param name="sample2"></param>
        /// <returns></returns>
        public int Compare(Sample sample1, Sample sample2)
        {
            int compareResult;
            Sample sampleObj1 = sample1;
            Sample sampleObj2 = sample2;
            compareResult = CompareTwoObjects(sampleObj1.SampNo, sampleObj2.SampNo);
            if (orderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                // Negating the result flips the order, so 1 becomes -1 and a larger SampNo sorts
                // first.
                return (-compareResult);
            }
            else
            {
                // Any other SortOrder value reports every pair as equal.
                return 0;
            }

        }

        /// <summary>
        /// Compare Two Objects and returns the value 
        /// 1, 0, -1  are the possible results
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="object2"></param>
        /// <returns></returns>
        private int CompareTwoObjects(object object1, object object2)
        {
            int iResult = 0;//-1, 0 , 1
            // A null on either side counts as equal to anything.
            if (object1 == null || object2 == null)
            { return iResult; }
            // Only object1's runtime type picks the branch; object2 is cast to that same type.
            if (object1.GetType() == typeof(string))
            {
                // Example: "SampNo 10" and "sampno2" both start with SAMPNO once uppercased,
                // leaving "10" and "2", so the result is 1, whereas a plain string comparison
                // would put "SampNo 10" first.
                if ((Convert.ToString(object1).ToUpperInvariant().StartsWith("SAMPNO")) &&
                  (Convert.ToString(object2).ToUpperInvariant().StartsWith("SAMPNO")))
                {
                    //extract the integer value
                    Int32 iInteger1 = Convert.ToInt32(Convert.ToString(object1).ToUpperInvariant().Replace("SAMPNO", string.Empty).Trim());
                    // If the text left after removing the prefix is not an integer,
                    // Convert.ToInt32 throws and the exception leaves Compare.
                    Int32 iInteger2 = Convert.ToInt32(Convert.ToString(object2).ToUpperInvariant().Replace("SAMPNO", string.Empty).Trim());
                    // The recursive call boxes the two ints, so it takes the int branch below and
                    // returns exactly -1, 0 or 1.
                    iResult = CompareTwoObjects(iInteger1, iInteger2);
                }
                else
                {
                    // Strings that lack the prefix on either side fall back to Comparer.Default,
                    // which compares them using the current culture.
                    iResult = Comparer.Default.Compare(object1, object2);
                }

            }
            else if (object1.GetType() == typeof(int))
            {
                int iNumber1 = (int)object1;
                int iNumber2 = (int)object2;
                if (iNumber1 == iNumber2) iResult = 0;
                else if (iNumber1 < iNumber2) iResult = -1;
                else iResult = 1;
            }
            else if (object1.GetType() == typeof(float))
            {
                float fNumber1 = (float)object1;
                float fNumber2 = (float)object2;
                // A NaN on either side fails both tests below and yields 1.
                if (fNumber1 == fNumber2) iResult = 0;
                else if (fNumber1 < fNumber2) iResult = -1;
                else iResult = 1;
            }
            else if (object1.GetType() == typeof(decimal))
            {
                decimal DecNumber1 = (decimal)object1;
                decimal DecNumber2 = (decimal)object2;
                if (DecNumber1 == DecNumber2) iResult = 0;
                else if (DecNumber1 < DecNumber2) iResult = -1;
                else iResult = 1;
            }
            else if (object1.GetType() == typeof(short))
            {
                short shtNumber1 = (short)object1;
                short shtNumber2 = (short)object2;
                if (shtNumber1 == shtNumber2) iResult = 0;
                else if (shtNumber1 < shtNumber2) iResult = -1;
                else iResult = 1;
            }
            else if (object1.GetType() == typeof(DateTime))
            {
                DateTime dateTime1 = (DateTime)object1;
                DateTime dateTime2 = (DateTime)object2;
                if (dateTime1 == dateTime2) iResult = 0;
                else if (dateTime1 < dateTime2) iResult = -1;
                else iResult = 1;
            }

            // Values of any type not handled above, such as long or double, keep the result at 0.
            return iResult;
        }

    }
}
