using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start's scenes, driven through its commands, with the server stand-in on a loopback port
/// serving a folder that the test writes (or nothing there, where serve is false).
/// </summary>
public sealed class Game : IDisposable
{
    public readonly Host host;
    public readonly string data = Directory.CreateTempSubdirectory().FullName;
    public readonly string address;
    readonly HttpListener listener;

    public Game(int scene, bool serve = true)
    {
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        // Port 0 lets the system pick a free port; it is stopped at once so the server can bind
        // that number.
        address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
        port.Stop();
        if (serve)
        {
            listener = server.Start(address, data);
        }
        host = new Host(address);
        Do("scene " + scene);
    }

    public string Do(params string[] lines)
    {
        var output = new StringWriter();
        foreach (string line in lines)
        {
            host.Do(line, output);
        }
        return output.ToString();
    }

    public T Get<T>(string name)
    {
        return host.Find(name).GetComponent<T>();
    }

    public string Text(string name)
    {
        return Get<TextMeshProUGUI>(name).text;
    }

    public void Write(string path, string text)
    {
        // Parent folders come first, so nested paths such as PATH/D.json can be written.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, path)));
        File.WriteAllText(Path.Combine(data, path), text);
    }

    public void Dispose()
    {
        listener?.Stop();
        Directory.Delete(data, true);
    }
}
