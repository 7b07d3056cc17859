/*
 * A base class for tests that run the project the way the player does. Before each test it resets
 * the host, the environment settings, a fresh persistent folder and the static state of the
 * start-up classes. It also captures console output so the test can make assertions on what was
 * printed. Its helpers start the app, run frames, send events and serve a download tree over local
 * HTTP. Tests run one at a time because they share the process's statics, environment and console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using com.game.SDK;
using com.game.start;
using com.game.utils;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the project as the player does: an AppStart object, the host's frames and events, the
/// settings in the environment. ClientUpdate keeps the persistent path it first reads, so the
/// whole run uses one persistent folder, emptied before each test.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected static readonly string Root = FindRoot();
    /// <summary>
    /// The process id keeps the folders of test processes that run at the same time apart.
    /// </summary>
    protected static readonly string Persistent = Path.Combine(Path.GetTempPath(), "startup-tests-" + Environment.ProcessId, "persistent");
    /// <summary>
    /// Kept so that Dispose can restore the real console after the capture.
    /// </summary>
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    private readonly List<IDisposable> owned = new List<IDisposable>();

    /// <summary>
    /// Runs when the test assembly loads, so the variable is set before any code can read
    /// persistentDataPath.
    /// </summary>
    [ModuleInitializer]
    internal static void Settings()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", Persistent);
    }

    protected HostTest()
    {
        UpdateView.Instance.closeView();
        Host.Reset();
        // A null value removes the variable, so the stub falls back to its defaults, LinuxPlayer
        // and ReachableViaLocalAreaNetwork.
        Setting("UNITY_PLATFORM", null);
        Setting("UNITY_NETWORK", null);
        Setting("UNITY_DATA_PATH", Path.Combine(Root, "src", "Assets"));
        // Sends requests to port 9 on loopback until Serve replaces this with a FileServer's
        // address.
        Setting("UNITY_SERVER", "http://127.0.0.1:9");
        // Deleting and then recreating the folder leaves each test with an empty persistent
        // folder.
        if (Directory.Exists(Persistent)) Directory.Delete(Persistent, true);
        Directory.CreateDirectory(Persistent);
        AppStart.RunMode = 0;
        AppStart.MainAssembly = null;
        AppStart.LanguageMode = "tw";
        ClientUpdate.ServerAssetVersionForTest = null;
        // A new process starts with the network state "checking".
        typeof(ClientUpdate).GetField("NetWorkState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
        SDKManager.loginResult = new PlatformLoginResult();
        SDKManager.updateResult = new AutoUpdateResult();
        SDKManager.isReLogin = false;
        SDKManager.instance = new SDKManager();
        FPS.memory = "query mem";
        // Comes last, so anything the set-up above prints goes to the real console and not into
        // Printed.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Stops each server started by Serve and deletes its folder.
        owned.ForEach(o => o.Dispose());
    }

    protected string Printed { get { return output.ToString(); } }

    protected static void Setting(string name, string value) { Environment.SetEnvironmentVariable(name, value); }

    /// <summary>The start scene's object, as the player creates it.</summary>
    protected static GameObject StartApp()
    {
        GameObject go = new GameObject("AppStart");
        go.AddComponent<AppStart>();
        return go;
    }

    protected static void Frames(int count = 40)
    {
        // Stops early once Application.Quit has set Host.quit, as the player's loop would.
        for (int i = 0; i < count && !Host.quit; i++) Host.Frame();
    }

    protected void FramesUntil(string text)
    {
        // Stops after 100 frames even if the text never appears.
        for (int i = 0; i < 100 && !Printed.Contains(text); i++) Host.Frame();
    }

    protected static string Word(string key) { return com.game.manager.LanguageManager.GetWord("UpdateView." + key); }

    protected static void Send(string line)
    {
        // Runs one frame, and the frame delivers queued events before Start, Update, coroutines
        // and OnGUI.
        Host.Send(line);
        Host.Frame();
    }

    /// <summary>A copy of the shipped Assets folder, used as the data path.</summary>
    protected string CopyData()
    {
        // The copy is a sibling of the persistent folder, so the per-test cleanup of Persistent
        // leaves it in place. The GUID keeps each copy separate.
        string copy = Path.Combine(Persistent, "..", "data-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(Path.Combine(Root, "src", "Assets"), "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, Path.GetRelativePath(Path.Combine(Root, "src", "Assets"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        // From here on dataPath reads the copy, so a test can change files without touching the
        // shipped Assets.
        Setting("UNITY_DATA_PATH", copy);
        return copy;
    }

    protected static string Shipped(string name)
    {
        return File.ReadAllText(Path.Combine(Root, "src", "Assets", "StreamingAssets", name));
    }

    /// <summary>
    /// Starts a file server on 127.0.0.1 laid out as the download server: the version file, and
    /// for the asset version its list (the shipped list, with these files added or replaced) and
    /// the files.
    /// </summary>
    protected FileServer Serve(string apkVersion, string assetVersion, params string[] namesAndContents)
    {
        FileServer server = new FileServer();
        owned.Add(server);
        string top = "game/tw/StreamingAssets/";
        server.Put(top + "Version/Version.assetbundle", "ApkVersion:" + apkVersion + "\nAssetVersion:" + assetVersion + "\n");
        // For example, asset version 1.0.2 gives game/tw/StreamingAssets/v_1_0_2/StreamingAssets/.
        string dir = top + "v_" + assetVersion.Replace(".", "_") + "/StreamingAssets/";
        string[] shipped = Shipped("AssetsList.assetbundle").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Dictionary<string, string> list = new Dictionary<string, string>();
        // The shipped list is read as triples of name, hash and size, one per line, and is keyed
        // by name so that an added file with the same name replaces its entry.
        for (int i = 0; i < shipped.Length; i += 3) list[shipped[i]] = shipped[i] + "\n" + shipped[i + 1] + "\n" + shipped[i + 2];
        for (int i = 0; i < namesAndContents.Length; i += 2)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(namesAndContents[i + 1]);
            server.Put(dir + namesAndContents[i], namesAndContents[i + 1]);
            // The entry holds the lowercase hex MD5 and the length in bytes of the UTF-8 content,
            // not its character count.
            list[namesAndContents[i]] = namesAndContents[i] + "\n" + Convert.ToHexStringLower(MD5.HashData(bytes)) + "\n" + bytes.Length;
        }
        server.Put(dir + "AssetsList.assetbundle", string.Join("\n", list.Values) + "\n");
        // The stub WWW keeps only the path and query of any http URL, so every download now
        // resolves inside this server's folder.
        Setting("UNITY_SERVER", server.Url);
        return server;
    }

    private static string FindRoot()
    {
        DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "StartUp.slnx"))) dir = dir.Parent;
        return dir.FullName;
    }
}

/// <summary>A static file server on 127.0.0.1, serving a folder that the test fills.</summary>
public sealed class FileServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly string Folder = Directory.CreateTempSubdirectory("startup-server").FullName;
    public readonly string Url;

    public FileServer()
    {
        // Port 0 makes the system pick a free port, which is read and then released for the
        // HttpListener.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        // The loop runs in the background until Dispose closes the listener, which makes
        // GetContextAsync throw and ends it.
        Task.Run(Serve);
    }

    public void Put(string path, string content)
    {
        string file = Path.Combine(Folder, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, content);
    }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            // The leading slash is trimmed because Path.Combine would otherwise treat the path as
            // rooted and drop Folder.
            string file = Path.Combine(Folder, context.Request.Url.AbsolutePath.TrimStart('/'));
            if (File.Exists(file))
            {
                byte[] bytes = File.ReadAllBytes(file);
                // The status is left at its default of 200.
                await context.Response.OutputStream.WriteAsync(bytes);
            }
            else context.Response.StatusCode = 404;
            // Closing sends the response, whether it is the file or a 404.
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        // The listener is closed first so that the serving loop stops before its folder is
        // deleted.
        listener.Close();
        Directory.Delete(Folder, true);
    }
}
