using System;
using System.Data;
using LWPlatform;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The state engine (110) moving a sample along its automatic transitions, whose rules are the
/// sample rules of 102, notifying through the message queue (089).
/// </summary>
[Collection("LogonInfo")]
public class StateEngineTests
{
    [Fact]
    public void AutomaticTransitionIsTakenOnlyWhenItsRuleHoldsAndItsNotificationIsQueued()
    {
        SignedOn.Admin();
        Database db = LogonInfo.CreateDatabase();
        string recipient = Guid.NewGuid().ToString("N");
        // States and a sample of this test's own (its one test done, ASTATUS 1), so that the seeded
        // samples, which other tests save, take no new transition.
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO STATEMASTER (STATENAME, STATETYPE, STATEDESCR, OBJECTTYPE) VALUES ('RECEIVED', 'PERSISTED', 'Received', 'SAMPLE'), ('COMPLETED', 'PERSISTED', 'Tests done', 'SAMPLE')");
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO STATETRANSITIONS (OBJECTTYPE, STARTSTATE, ENDSTATE, TRANSMODE, AUTOPRIORITY, AUTORULES, NOTIFYTYPE, NOTIFYTARGET) "
            + "VALUES ('SAMPLE', 'RECEIVED', 'COMPLETED', 'A', 1, 'SampHasNoPendingTest', 'DESKTOP', '" + recipient + "')");
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO SAMPLE (SAMPNO, CURRENT_STATE) VALUES ('ZZ00001', 'RECEIVED')");
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO ANALYSIS (SAMPNO, ACODE, ASTATUS) VALUES ('ZZ00001', 'PH', 1)");
        try
        {
            // The seeded AA00001 has its pH and conductivity pending, AA00002 has both done.
            Assert.False(new LWRules().CheckRule("SampHasNoPendingTest", Sample("AA00001")));
            Assert.True(new LWRules().CheckRule("SampHasNoPendingTest", Sample("AA00002")));

            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 0 WHERE SAMPNO = 'ZZ00001'");
            Assert.False(new LWState(Sample("ZZ00001")).PerformAutomaticTransition());
            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 1 WHERE SAMPNO = 'ZZ00001'");
            Assert.True(new LWState(Sample("ZZ00001")).PerformAutomaticTransition());
            Assert.Equal("COMPLETED", db.ExecuteScalar(CommandType.Text, "SELECT CURRENT_STATE FROM SAMPLE WHERE SAMPNO = 'ZZ00001'"));
            Assert.Single(new MessageQueue().GetMessagesFromCriteria("DESTINATION = '" + recipient + "'"));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM ANALYSIS WHERE SAMPNO = 'ZZ00001'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SAMPLE WHERE SAMPNO = 'ZZ00001'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM STATETRANSITIONS WHERE STARTSTATE = 'RECEIVED'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM STATEMASTER WHERE STATENAME IN ('RECEIVED', 'COMPLETED')");
        }
    }

    [Fact]
    public void RuleWithAndThenOrIsEvaluatedLeftToRight()
    {
        SignedOn.Admin();
        // AA00002 has both its tests done.
        Assert.True(new LWState(Sample("AA00002")).ValidateRule("SampHasNoPendingTest AND SampHasNoPendingTest OR SampHasNoPendingTest"));
    }

    private static SampleLwObject Sample(string sampleNumber)
    {
        SampleLwObject sample = new SampleLwObject { Type = "SAMPLE", Table = "SAMPLE" };
        sample.UniqueKeyValuePair["SAMPNO"] = sampleNumber;
        return sample;
    }
}
