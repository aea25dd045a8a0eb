/*
 * Tests Config's loading and saving: a missing or unreadable file gives defaults, saved values
 * survive a fresh load, and LoadConfigs keeps returning its first instance. Each test loads
 * through Load, which first clears that cached instance.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MP3Recorder;
using Xunit;

// All tests share LoadConfigs' private static instance, so they stay in this one class.
public class ConfigTests
{
    static Config Load(string file)
    {
        // Clears the private static cache so LoadConfigs builds a new instance from the given file
        // instead of returning the earlier one.
        typeof(Config).GetField("config", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return Config.LoadConfigs(file);
    }

    static string NewFile()
    {
        string file = Path.GetTempFileName();
        // Only the unique path is kept, so loading it takes the missing-file branch.
        File.Delete(file);
        return file;
    }

    static void AssertDefaults(Config c)
    {
        Assert.Equal(50, c.WaveScale);
        Assert.True(c.bShowWave);
        Assert.Equal("user@mail.example", c.sEmail);
        Assert.Equal("示例用户", c.sName);
        Assert.Equal(800, c.wwidth);
        Assert.Equal(480, c.wheight);
        // The default window is centred on the first screen's working area, e.g. a 1920-wide area
        // gives (1920-800)/2 = 560.
        Assert.Equal((Screen.AllScreens[0].WorkingArea.Width - 800) / 2, c.wleft);
        Assert.Equal((Screen.AllScreens[0].WorkingArea.Height - 480) / 2, c.wtop);
    }

    [Fact]
    public void MissingFileGivesDefaultsAndSavedValuesComeBack()
    {
        string file = NewFile();
        Config c = Load(file);
        AssertDefaults(c);
        c.WaveScale = 7;
        c.bShowWave = false;
        c.sRegCode = "R-1";
        c.wleft = -5;
        c.Save();
        Config d = Load(file);
        Assert.NotSame(c, d);
        Assert.Equal(7, d.WaveScale);
        Assert.False(d.bShowWave);
        Assert.Equal("R-1", d.sRegCode);
        Assert.Equal(-5, d.wleft);
        Assert.Equal("示例用户", d.sName);
    }

    [Fact]
    public void GarbageFileGivesDefaultsAndSaveReplacesIt()
    {
        string file = NewFile();
        File.WriteAllText(file, new string('#', 4000));
        Config c = Load(file);
        AssertDefaults(c);
        c.WaveScale = 9;
        c.Save();
        Assert.Equal(9, Load(file).WaveScale);
    }

    [Fact]
    public void LaterCallReturnsFirstInstance()
    {
        Config c = Load(NewFile());
        // With no reset, the cached instance comes back even for a different path.
        Assert.Same(c, Config.LoadConfigs(NewFile()));
    }
}
