/*
 * Tests of the update program, run one after another because they share /Flashdisk, /Harddisk, the
 * registry and Program's flags. Each test starts from the state the constructor builds and writes
 * archives into /Harddisk with MakeArchive. It then drives either Form1.RunUpdate directly or
 * Program.Main through RunProgram's idle handler. The checks read the lines in the window's list
 * box and the files that reached /Flashdisk.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FileCopy;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation;
using SystemSettings = Microsoft.WindowsCE.Forms.SystemSettings;
using Xunit;

// The tests share /Flashdisk, /Harddisk, the registry and Program's flags.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FileCopyTests
{
    const string Unit = @"HKEY_LOCAL_MACHINE\SOFTWARE\Nortevia\easyTouch\Unit";

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. The mass-storage
    /// entry under Drivers\Active lets the detector find a stick, and unit type 77 passes
    /// AllowedDeviceSize; tests delete or change these values to reach the other branches. Both
    /// folders are emptied.
    /// </summary>
    public FileCopyTests()
    {
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Ident", "ModulType", "Trizeps-6");
        Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", 0x0409);
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", 0x0409);
        Registry.SetValue(Unit, "Type", 77);
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Drivers\Active\05", "Key", @"Drivers\USB\ClientDrivers\Mass_Storage_Class\6");
        foreach (string dir in new[] { "/Harddisk", "/Flashdisk" })
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
        }
        Program.SMUpdateExists = Program.SM2UpdateExists = false;
    }

    /// <summary>
    /// namesAndTexts alternates entry name and ASCII content, so it needs an even count. The
    /// password is set before the first entry, so every entry is written with it.
    /// </summary>
    static void MakeArchive(string path, string password, params string[] namesAndTexts)
    {
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
        {
            zip.Password = password;
            for (int i = 0; i < namesAndTexts.Length; i += 2)
            {
                zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                byte[] data = Encoding.ASCII.GetBytes(namesAndTexts[i + 1]);
                zip.Write(data, 0, data.Length);
            }
        }
    }

    /// <summary>
    /// Calls RunUpdate without showing the form, so Shown never fires and the update runs once
    /// before this returns.
    /// </summary>
    static Form1 RunUpdate()
    {
        Form1 form = new Form1();
        form.RunUpdate();
        return form;
    }

    static string[] Listed(Form1 form)
    {
        return form.listBox.Items.Cast<string>().ToArray();
    }

    /// <summary>Runs Program.Main; act is called on the window it shows until it returns true.</summary>
    static Form RunProgram(Func<Form, bool> act)
    {
        Form shown = null;
        // Application.Idle fires whenever Main's message loop has no messages left. Once a window
        // is open it is passed to act; a true answer closes it, which ends Application.Run so that
        // Main returns. With false the window must close itself, as the message's button does.
        EventHandler idle = (s, e) =>
        {
            if (Application.OpenForms.Count > 0 && act(shown = Application.OpenForms[0]))
                shown.Close();
        };
        // Removed in finally, so a later test's message loop never calls this handler.
        Application.Idle += idle;
        try { Program.Main(); }
        finally { Application.Idle -= idle; }
        return shown;
    }

    [Fact]
    public void OrientationFollowsTheLanguageOfTheModule()
    {
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Ident", "ModulType", "Trizeps-4");
        // Set to Angle0 first, so the check shows that the call turned the screen for a Trizeps-4
        // with the constructor's LCID 0x0409.
        SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
        CShared.ChangeDisplayOrientation();
        Assert.Equal(ScreenOrientation.Angle90, SystemSettings.ScreenOrientation);

        // A Trizeps VI reads HKCU\MUI CurLang, not the LCID.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Ident", "ModulType", "Trizeps-6");
        Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", 0x1009);
        CShared.ChangeDisplayOrientation();
        Assert.Equal(ScreenOrientation.Angle0, SystemSettings.ScreenOrientation);

        // A language stored as text is no LCID: the screen stays as it is.
        Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", "en-US");
        CShared.ChangeDisplayOrientation();
        Assert.Equal(ScreenOrientation.Angle0, SystemSettings.ScreenOrientation);
    }

    [Fact]
    public void RefusedUnitTypeShowsTheMessageAndInstallsNothing()
    {
        // Type 1 fails AllowedDeviceSize, so Main shows UserMessage instead of Form1. The handler
        // reads its only label and clicks its only button to close it, and the archive on
        // /Harddisk is never installed.
        Registry.SetValue(Unit, "Type", 1);
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, "a.txt", "a");
        string text = null;
        Form shown = RunProgram(form =>
        {
            text = form.Controls.OfType<Label>().Single().Text;
            form.Controls.OfType<Button>().Single().PerformClick();
            return false;
        });
        Assert.IsType<UserMessage>(shown);
        Assert.Equal("Update is for Nortevia mini exclusiv", text);
        Assert.Empty(Directory.GetFileSystemEntries("/Flashdisk"));
    }

    [Fact]
    public void NoStickIsReportedAndNothingIsInstalled()
    {
        // Without this entry isUSBDeviceDetected fails, so RunUpdate stops before any search.
        Registry.LocalMachine.DeleteSubKeyTree(@"Drivers\Active\05");
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, "a.txt", "a");
        Assert.Equal(new[] { "No USB stick found" }, Listed(RunUpdate()));
        Assert.Empty(Directory.GetFileSystemEntries("/Flashdisk"));
    }

    [Fact]
    public void NewestArchiveOfEachKindAndTheUnitsSizeWin()
    {
        // Empty files are enough, since only the names are searched. The firmware and SD searches
        // pick the highest number, whatever follows it. The CB search instead picks the archive
        // tagged [06_10_MINI] over the higher 0005 and 0007 under this unit setup.
        foreach (string name in new[] { "UPD_0003.zip", "UPD_0012_x.zip", "UPD_0009.zip", "SD_0100.zip", "SD_0002.zip",
            "CB_0002[06_10_MINI].zip", "CB_0005[06_20_MINI].zip", "CB_0007.zip" })
            File.WriteAllText("/Harddisk/" + name, "");
        DeviceDetector detector = new DeviceDetector();
        Assert.EndsWith("UPD_0012_x.zip", detector.searchFirmwareUpdate());
        Assert.EndsWith("SD_0100.zip", detector.searchSDUpdate());
        Assert.EndsWith("CB_0002[06_10_MINI].zip", detector.searchCBUpdate());
    }

    [Fact]
    public void WrongPasswordRefusesTheArchive()
    {
        MakeArchive("/Harddisk/UPD_0001.zip", "other", "UpdateInfo.txt", "notes", "a.txt", "a");
        Assert.Contains("Wrong password, refused: /Harddisk/UPD_0001.zip", Listed(RunUpdate()));
        Assert.Empty(Directory.GetFileSystemEntries("/Flashdisk"));
    }

    [Fact]
    public void ProgramInstallsTheArchiveIntoTheFlashdisk()
    {
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, "app/main.txt", "main", "ecp7000/sm.bin", "fw",
            "ECP7001/SM.BIN", "fw2", "FileCopy.exe", "new program");
        // Waits until the last line appears, then closes the window so that Main returns. The
        // upper-case ECP7001/SM.BIN still reports ecp7001. The FileCopy.exe entry matches updName
        // regardless of case and is skipped. Each written path is listed with the \Flashdisk\
        // prefix, and the progress bar ends at 4 for this four-entry archive.
        Form1 form = (Form1)RunProgram(f => ((Form1)f).listBox.Items.Contains("Update finished"));
        string[] listed = Listed(form);
        Assert.Contains(@"\Flashdisk\app/main.txt", listed);
        Assert.Contains("Installed: /Harddisk/UPD_0001.zip", listed);
        Assert.Contains("Controller update found: ecp7000/sm.bin", listed);
        Assert.Contains("Controller update found: ecp7001/sm.bin", listed);
        Assert.Equal(4, form.progressBar.Value);
        Assert.Equal("main", File.ReadAllText("/Flashdisk/app/main.txt"));
        Assert.Equal("fw", File.ReadAllText("/Flashdisk/ecp7000/sm.bin"));
        Assert.False(File.Exists("/Flashdisk/FileCopy.exe"));
    }

    [Fact]
    public void ParentFolderEntryIsRefused()
    {
        // Extract refuses the ../ entry and stops there: a.txt before it is written, b.txt after
        // it is not, and /evil.txt is never created.
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, "a.txt", "a", "../evil.txt", "evil", "b.txt", "b");
        string[] listed = Listed(RunUpdate());
        Assert.Contains("Error: Invalid file name", listed);
        Assert.True(File.Exists("/Flashdisk/a.txt"));
        Assert.False(File.Exists("/evil.txt"));
        Assert.False(File.Exists("/Flashdisk/b.txt"));
    }

    [Fact]
    public void FilesOnTheDeleteListAreDeletedBeforeTheInstall()
    {
        // The list entry \old.dll is resolved against the program's own folder, so the old file is
        // placed there. It must be gone afterwards, while the archive's a.txt is still installed.
        string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
        File.WriteAllText(Path.Combine(folder, "old.dll"), "old");
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, Program.deleteFileName, "\\old.dll\n", "a.txt", "a");
        RunUpdate();
        Assert.False(File.Exists(Path.Combine(folder, "old.dll")));
        Assert.True(File.Exists("/Flashdisk/a.txt"));
    }

    [Fact]
    public void NotesAreShownLineByLine()
    {
        // The info file is the last entry, yet its lines are listed right after the Update line,
        // because FindEntry searches the whole archive before extraction.
        MakeArchive("/Harddisk/UPD_0001.zip", Program.updPassword, "a.txt", "a", Program.infoFileName, "Version 2\nNew recipes\n");
        string[] listed = Listed(RunUpdate());
        Assert.Equal(new[] { "Version 2", "New recipes" }, listed.Skip(1).Take(2));
    }

    [Fact]
    public void ExtractSingleFileWritesTheFirstEntryOfThatName()
    {
        // ExtractSingleFile matches names regardless of case and writes only the first match,
        // keeping the archive's spelling Config.XML. It creates sub for the nested entry and
        // returns false for a missing name. ResetStream is needed between calls, and a.txt is
        // never extracted.
        MakeArchive("/Harddisk/one.zip", Program.updPassword, "a.txt", "a", "Config.XML", "first", "config.xml", "second",
            "sub/data.bin", "data");
        UnZip unZip = new UnZip("/Harddisk/one.zip", Program.updPassword);
        unZip.OpenStream();
        Assert.True(unZip.ExtractSingleFile("CONFIG.xml"));
        unZip.ResetStream();
        Assert.True(unZip.ExtractSingleFile("sub/data.bin"));
        unZip.ResetStream();
        Assert.False(unZip.ExtractSingleFile("missing.txt"));
        unZip.Close();
        Assert.Equal(new[] { "/Flashdisk/Config.XML" }, Directory.GetFiles("/Flashdisk"));
        Assert.Equal("first", File.ReadAllText("/Flashdisk/Config.XML"));
        Assert.Equal("data", File.ReadAllText("/Flashdisk/sub/data.bin"));
    }

    [Fact]
    public void ZipCfBuildsAnArchiveThatTheProgramInstalls()
    {
        string source = Path.Combine(Path.GetTempPath(), "zipcf-" + Guid.NewGuid());
        Directory.CreateDirectory(source);
        File.WriteAllText(Path.Combine(source, "notes.txt"), string.Join("\n", Enumerable.Repeat("notes", 50)));
        File.WriteAllText(Path.Combine(source, "b.txt"), "b");
        ZipCf zip = new ZipCf("/Harddisk/UPD_0001.zip");
        // Levels 10 and -2 are refused and 9 is accepted, as is any non-empty password. AddFile
        // stores each file under its bare name, so b.txt is installed straight into /Flashdisk.
        Assert.False(zip.SetCompressionLevel(10));
        Assert.False(zip.SetCompressionLevel(-2));
        Assert.True(zip.SetCompressionLevel(9));
        Assert.False(zip.SetPassword(""));
        Assert.True(zip.SetPassword(Program.updPassword));
        Assert.True(zip.AddFile(Path.Combine(source, "notes.txt")));
        Assert.True(zip.AddFile(Path.Combine(source, "b.txt")));
        Assert.True(zip.Finish());
        Directory.Delete(source, true);

        Assert.Contains("Installed: /Harddisk/UPD_0001.zip", Listed(RunUpdate()));
        Assert.Equal("b", File.ReadAllText("/Flashdisk/b.txt"));
    }
}
