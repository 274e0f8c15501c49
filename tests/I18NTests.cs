using System.IO;
using System.Windows.Forms;
using LWBusinessLayer;
using LWPlatform;
using Xunit;

[Collection("LogonInfo")]
public class I18NTests
{
    [Fact]
    public void TextsWithoutTranslationKeepTheirDefaultText()
    {
        // Strings of language 7 from the resource file, as read when no database is selected.
        string resourceFile = Path.Combine(Path.GetTempPath(), "LWI18NRES_I18NTests.xml");
        File.WriteAllText(resourceFile, "<I18N><LANGID ID=\"7\"><LOCALSTRING STRID=\"11724\" LOCALTEXT=\"Probennummer\" /></LANGID></I18N>");
        LogonInfo.DatabaseName = null;
        LogonInfo.I18NFilePath = resourceFile;
        Localize.LocalizeConn(7);

        Assert.Equal("Probennummer", I18N.GetLocalText(11724, "Sample No"));
        Assert.Equal("Status", I18N.GetLocalText(11730, "Status"));
        Assert.Equal("PRILETOR user name", I18N.GetLocalText((int)LOCAL_LANGUAGE.ENUS, "PRILETOR user name"));
    }
}

/// <summary>
/// The language utility dialog (086) on the seeded languages.
/// </summary>
[Collection("LogonInfo")]
[Trait("Category", "Dialog")]
public class LanguageUtilityTests
{
    [Fact]
    public void NewLanguageIsMadeFromASeededReferenceLanguage()
    {
        SignedOn.Admin();
        using (LWI18NLanguageUtility dialog = new LWI18NLanguageUtility(LWI18NLanguageUtility.UTILITYMODE.NEWLANGUAGE))
        {
            dialog.Show();
            ComboBox reference = Dialogs.Field<ComboBox>(dialog, "cmbDefaultLang");
            Assert.Equal("English (0)", reference.GetItemText(reference.Items[0]));
        }
    }
}
