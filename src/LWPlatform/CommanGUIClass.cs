using System;
using System.Windows.Forms;

namespace LWPlatform
{
    /// <summary>
    /// This class serves the User interface functinoality
    /// </summary>
    internal class CommanGUIClass
    {
        /// <summary>
        /// Constant to maintain distance between the controls
        /// </summary>
        private const int n_ConstDist = 10;

        /// <summary>
        /// This function gets state location
        /// </summary>
        /// <param name="TabToolBox"></param>
        /// <param name="ScreenHeight"></param>
        /// <param name="screenHt"></param>
        /// <returns></returns>
        internal int GetNextStateLocation(Control TabToolBox, int ScreenHeight, int screenHt)
        {
            // Returns 0 when the container has no controls, so the first state goes at the top.
            int Nextlocation = 0;
            try
            {
                int controlBottom;
                //Loop to get the y coordinates to place the next state
                foreach (Control controls in TabToolBox.Controls)
                {
                    // Scales the bottom edge of each control from ScreenHeight to screenHt and
                    // adds a 10-pixel gap. For example, Y=100 and Height=40, going from 800 to
                    // 600, gives 75+30+10=115. Integer division truncates each term separately,
                    // and a ScreenHeight of 0 throws and returns the maximum found so far.
                    controlBottom = controls.Location.Y * screenHt / ScreenHeight + controls.Height * screenHt / ScreenHeight + n_ConstDist;
                    if (Nextlocation < controlBottom)
                    {
                        Nextlocation = controlBottom;
                    }
                }
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_WARNING.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }

            return Nextlocation;
        }
    }
}
