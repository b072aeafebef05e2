/*
 * Runs the stub host's Main on the given plugin assemblies with HttpClient's default proxy set to
 * a local port, and returns the console output it captured. One test proxies to port 1 and expects
 * exactly one connection-refused error box; the other first starts a Python update server on a
 * versions file and waits until it accepts connections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using AutomaticUpdateChecker;
using BepInEx;
using HarmonyLib;
using Xunit;

/// <summary>
/// A second plugin whose versions.txt entry matches its own version.
/// </summary>
[BepInPlugin("tests.second", "Second", "2.0.0")]
public class SecondPlugin : BaseUnityPlugin { }

public class StartTests
{
    // Harmony keeps every patch, so each start's are removed after it.
    private static string Start(int proxyPort, params Type[] plugins)
    {
        // HttpClient instances using the default handler send their requests through this proxy.
        HttpClient.DefaultProxy = new WebProxy("127.0.0.1", proxyPort);
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(Array.ConvertAll(plugins, type => type.Assembly.Location));
        new Harmony("tests").UnpatchAll();
        return output.ToString();
    }

    [Fact]
    public void FailedRequestShowsOneErrorBox()
    {
        string output = Start(1, typeof(Plugin));
        // Split gives one more piece than matches, so 2 means the message appears exactly once.
        Assert.Equal(2, output.Split("ERROR: There was an issue contacting the update server.\nConnection refused").Length);
    }

    [Fact]
    public void OtherVersionShowsOneMismatchBox()
    {
        // The checker's GUID is listed twice, and the expected output names the first entry,
        // 1.1.0.
        File.WriteAllText("versions.txt", "com.dalrobex.automaticupdatechecker#1.1.0\ntests.second#2.0.0\ncom.dalrobex.automaticupdatechecker#1.0.0\n");
        var server = Process.Start("python3", "../../../../stubs/update_server.py versions.txt 8765");
        // Polls until the server accepts a connection, so no request is sent before it listens.
        while (true)
            try { new TcpClient("127.0.0.1", 8765).Dispose(); break; }
            catch (SocketException) { }
        string output = Start(8765, typeof(Plugin), typeof(SecondPlugin));
        server.Kill();
        Assert.Equal("Loading the saved player.\nVERSION MISMATCH: Automatic Update Checker\nGUID: com.dalrobex.automaticupdatechecker\nInstalled Version: 1.0.0\nAvailable Version: 1.1.0\n", output);
    }
}
