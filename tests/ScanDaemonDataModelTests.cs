/*
 * Checks that a ScanGroup survives a round trip through its own XML, where SaveToXml's output is
 * loaded into a new group and compared, and that LoadFromXml throws on XML that lacks elements.
 */
using System.Collections.Generic;
using LWScanDaemonDataModel;
using Xunit;

public class ScanDaemonDataModelTests
{
    [Fact]
    public void ScanGroupSavedToXmlLoadsBack()
    {
        var group = new ScanGroup
        {
            Name = "HPLC", Description = "lab 2", WaitDuration = "30", PostCycleProgram = "", PostCycleProgramParameters = "",
            TheScanTargets = new List<ScanTarget> { new ScanTarget { Process = "POST", ScannedFolder = "/tmp/in", FilePattern = "*.csv",
                InstrumentType = "LWKS_XL_CSV", AddTests = true, RenameRule = "", FileDisposition = "MOVE", MoveOrCopyFolder = "/tmp/done",
                PostProcessingProgram = "", PostProcessingProgramParameters = "", Enabled = true } }
        };

        var loaded = new ScanGroup();
        loaded.LoadFromXml(group.SaveToXml(group));

        Assert.Equal("HPLC", loaded.Name);
        var target = Assert.Single(loaded.TheScanTargets);
        Assert.Equal("/tmp/in", target.ScannedFolder);
        Assert.Equal("/tmp/done", target.MoveOrCopyFolder);
        Assert.True(target.AddTests);
        // ChangeResults is never set above, so it keeps the bool default, false.
        Assert.False(target.ChangeResults);
    }

    [Fact]
    public void ScanGroupWithMissingElementFailsToLoad()
    {
        // Only Name is given; any exception type passes the test.
        Assert.ThrowsAny<System.Exception>(() => new ScanGroup().LoadFromXml("<ScanGroup><Name>x</Name></ScanGroup>"));
    }
}
