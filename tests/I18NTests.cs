/*
 * Tests of localisation. The first test writes a temporary resource file for language 7, clears
 * the database name and loads that language; it then checks that string IDs with an entry get the
 * file's text and that other IDs get back the default text passed in. The second class drives the
 * language utility dialog in three modes. It exports the seeded language to an .xls workbook,
 * fills column C of two rows with NPOI, and imports the workbook as a new language. It then reads
 * that language's rows from I18NLOCALSTRINGS and deletes them. Both classes share the LogonInfo
 * collection, so xUnit never runs them in parallel with other tests that change the process-wide
 * settings.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LWBusinessLayer;
using LWPlatform;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

[Collection("LogonInfo")]
public class I18NTests
{
    [Fact]
    public void TextsWithoutTranslationKeepTheirDefaultText()
    {
        // Strings of language 7 from the resource file, as read when no database is selected.
        string resourceFile = Path.Combine(Path.GetTempPath(), "LWI18NRES_I18NTests.xml");
        // The file holds one string, ID 11724, so the test has one ID with a translation and
        // others without.
        File.WriteAllText(resourceFile, "<I18N><LANGID ID=\"7\"><LOCALSTRING STRID=\"11724\" LOCALTEXT=\"Probennummer\" /></LANGID></I18N>");
        LogonInfo.DatabaseName = null;
        LogonInfo.I18NFilePath = resourceFile;
        // The name and the file path are set first because both are process-wide and LocalizeConn
        // only loads what they point to when it is called.
        Localize.LocalizeConn(7);

        // 11724 is in the file, so its text wins over "Sample No"; 11730 is not, so "Status" comes
        // back exactly as it was passed.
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
        // Disposed when the block ends, so the shown dialog does not outlive the test.
        using (LWI18NLanguageUtility dialog = new LWI18NLanguageUtility(LWI18NLanguageUtility.UTILITYMODE.NEWLANGUAGE))
        {
            dialog.Show();
            ComboBox reference = Dialogs.Field<ComboBox>(dialog, "cmbDefaultLang");
            // The reference list shows each seeded language as its name followed by its ID in
            // parentheses.
            Assert.Equal("English (0)", reference.GetItemText(reference.Items[0]));
        }
    }

    [Fact]
    public void ExportedLanguageIsImportedWithTheTranslationsPutInColumnC()
    {
        SignedOn.Admin();
        string file = Path.Combine(Path.GetTempPath(), "English.xls");
        // A workbook from an earlier run is removed first, and File.Delete does not throw when no
        // such file exists.
        File.Delete(file);
        using (LWI18NLanguageUtility export = new LWI18NLanguageUtility(LWI18NLanguageUtility.UTILITYMODE.EXPORTLANGUAGE))
        {
            export.Show();
            Dialogs.Click(export, "btnAdd_Click", file);
            // The export counts as finished once the dialog has hidden itself.
            Dialogs.Pump(() => !export.Visible);
        }

        // The seeded English strings from row 11 under the header lines; two of them translated.
        HSSFWorkbook book;
        // The workbook is read fully and the stream is closed before the same file is created
        // again for writing.
        using (FileStream stream = File.OpenRead(file))
        {
            book = new HSSFWorkbook(stream);
        }
        ISheet sheet = book.GetSheet("Sheet1");
        Assert.Equal("Date :", sheet.GetRow(1).GetCell(1).StringCellValue);
        Assert.Equal("String ID", sheet.GetRow(9).GetCell(0).StringCellValue);
        // Rows are zero-based: Range(10, LastRowNum - 9) covers index 10 through LastRowNum, so
        // six strings give LastRowNum 15 and a count of 6. Each row is read as its numeric ID, a
        // space, and its text.
        Assert.Equal(new[] { "2 Cancel", "3 OK", "21 Login", "3267 User", "3948 Password", "9463 Select Language" },
            Enumerable.Range(10, sheet.LastRowNum - 9).Select(row => sheet.GetRow(row).GetCell(0).NumericCellValue + " " + sheet.GetRow(row).GetCell(1).StringCellValue));
        // Column index 2 is C; row 10 holds "2 Cancel" and row 14 holds "3948 Password".
        sheet.GetRow(10).CreateCell(2).SetCellValue("Abbrechen");
        sheet.GetRow(14).CreateCell(2).SetCellValue("Kennwort");
        using (FileStream stream = File.Create(file))
        {
            book.Write(stream);
        }

        int language;
        using (LWI18NLanguageUtility import = new LWI18NLanguageUtility(LWI18NLanguageUtility.UTILITYMODE.IMPORTLANGUAGE))
        {
            import.Show();
            Dialogs.Field<TextBox>(import, "txtLangName").Text = "Deutsch";
            Dialogs.Field<TextBox>(import, "txtLangDescription").Text = "German";
            Dialogs.Click(import, "btnAdd_Click", file);
            Dialogs.Pump(() => !import.Visible);
            // LangID is read before the dialog is disposed.
            language = import.LangID;
        }
        // The rows are read before the cleanup deletes them, so the language is removed even when
        // the assertion that follows fails.
        DataTable strings = LogonInfo.CreateDatabase().ExecuteDataSet(CommandType.Text,
            "SELECT STRID, LOCALTEXT FROM I18NLOCALSTRINGS WHERE LANGID = " + language + " ORDER BY STRID").Tables[0];
        LogonInfo.CreateDatabase().ExecuteNonQuery(CommandType.Text, "DELETE FROM I18NLOCALSTRINGS WHERE LANGID = " + language);
        LogonInfo.CreateDatabase().ExecuteNonQuery(CommandType.Text, "DELETE FROM I18NLANGUAGES WHERE LANGID = " + language);
        // Only the two strings with text in column C become rows; strings left blank get none.
        Assert.Equal(new[] { "2 Abbrechen", "3948 Kennwort" }, strings.Rows.Cast<DataRow>().Select(row => row[0] + " " + row[1]));
    }
}
