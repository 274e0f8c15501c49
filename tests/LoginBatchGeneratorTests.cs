/*
 * Tests the login batch generator against the LIMS database. It saves chosen batch numbers, reads
 * the next one, and puts the saved number back in finally.
 */
using System;
using System.Data.OleDb;
using LWBatchNumberGenerator;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

public class LoginBatchGeneratorTests
{
    [Fact]
    public void NextBatchNumberFollowsTheSeededFormatAndTheLastSavedNumber()
    {
        Database lims = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        // With the format YYMMDDXXX, the first six characters of a number are the day in this
        // form.
        string today = DateTime.Now.ToString("yyMMdd");
        string lastBatchID = SysMgrSettings.GetLoginBatchID(lims);
        try
        {
            Assert.Equal("YYMMDDXXX", SysMgrSettings.GetLoginBatchIDFormat(lims));

            LoginBatchGenerator.SaveLoginBatchID(lims, today + "041");
            // Same day, so only the counter moves: 041 becomes 042, kept at three digits.
            Assert.Equal(today + "042", LoginBatchGenerator.GetLoginBatchID(lims));

            // A number of another day starts the counter again.
            LoginBatchGenerator.SaveLoginBatchID(lims, "991231041");
            // The prefix 991231 is not today's, so the counter restarts at 001.
            Assert.Equal(today + "001", LoginBatchGenerator.GetLoginBatchID(lims));

            // So does a shorter number, saved under an earlier layout.
            LoginBatchGenerator.SaveLoginBatchID(lims, "0042");
            Assert.Equal(today + "001", LoginBatchGenerator.GetLoginBatchID(lims));
        }
        finally
        {
            LoginBatchGenerator.SaveLoginBatchID(lims, lastBatchID);
        }
    }
}
