/*
 * Tests the tray context and the configuration window, reaching private fields and the icon's
 * non-public double-click handler by reflection. xUnit builds a new instance for each test, so
 * each test gets its own context.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationSystemTrayApp;
using ConfigurationSystemTrayApp.documentation;
using Kratos_3.RunTimePlatform;
using Xunit;

public class TrayTests
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    private ConfigApplicationContext context = new ConfigApplicationContext("tray.ico", new FactSetOnDemand());

    /// <summary>
    /// Reads a private context field by name and casts it. A wrong name makes GetField return null,
    /// and the call then throws.
    /// </summary>
    private T Get<T>(String field)
    {
        return (T)typeof(ConfigApplicationContext).GetField(field, Private).GetValue(this.context);
    }

    [Fact]
    public void StartShowsTheIconWithItsMenu()
    {
        NotifyIcon icon = Get<NotifyIcon>("notifyIcon");
        Assert.True(icon.Visible);
        Assert.Equal("FactSetOnDemand Configuration", icon.Text);
        // The "-" entry is the separator between the two commands.
        Assert.Equal(new[] { "&Open Window", "-", "&Exit" }, icon.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
    }

    [Fact]
    public void OpenWindowAndDoubleClickEachOpenANewWindow()
    {
        NotifyIcon icon = Get<NotifyIcon>("notifyIcon");
        icon.ContextMenu.MenuItems[0].PerformClick();
        ConfigurationWindow first = Get<ConfigurationWindow>("configurationWindow");
        // NotifyIcon has no public way to raise a double-click, so its handler is invoked
        // directly.
        typeof(NotifyIcon).GetMethod("OnDoubleClick", Private).Invoke(icon, new Object[] { EventArgs.Empty });
        ConfigurationWindow second = Get<ConfigurationWindow>("configurationWindow");
        Assert.NotSame(first, second);
        // Each open replaces the stored field, and the earlier window stays shown.
        Assert.True(first.Visible && second.Visible);
    }

    [Fact]
    public void ExitThreadHidesTheIcon()
    {
        this.context.ExitThread();
        Assert.False(Get<NotifyIcon>("notifyIcon").Visible);
    }

    [Fact]
    public void WindowShowsTheSharedSettingsAndTheDocument()
    {
        FactSetOnDemand fsod = new FactSetOnDemand();
        // The window is expected to read README.md from the working folder, so the file is written
        // before the window is built.
        File.WriteAllText("README.md", "How to configure");
        ConfigurationWindow window = new ConfigurationWindow(fsod, new DocumentFetcher(fsod.GetEventLogger()));
        Assert.Same(fsod, window.Controls.OfType<PropertyGrid>().Single().SelectedObject);
        Assert.Equal("How to configure", window.Controls.OfType<TextBox>().Single().Text);
    }

    [Fact]
    public void FailedFetchIsLoggedAndGivesNull()
    {
        StringWriter output = new StringWriter();
        // Capturing console output lets the test see what the logger writes.
        Console.SetOut(output);
        Assert.Null(new DocumentFetcher(new EventLogger()).FetchDocument("missing.md"));
        Assert.Contains("Could not fetch documentation from missing.md: ", output.ToString());
    }
}
