// Each test starts from empty PlayerPrefs of its own, with requests going through the weather stand-in.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance per test, so the constructor runs before and Dispose after each one;
/// the state reset here is static and shared, hence the assembly turns off parallel runs.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    /// <summary>
    /// Set once for the whole run and reused by every test as the proxy port.
    /// </summary>
    static readonly int Port = WeatherServer.Start(0);

    protected PlayerTest()
    {
        // A fresh file per test keeps saved values from leaking between tests; Dispose removes it.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "galo-" + Guid.NewGuid() + ".json");
        UseProxy(Port);
        Scene.objects.Clear();
        Application.levelToLoad = null;
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static void UseProxy(int port) => HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);

    /// <summary>
    /// Port 0 lets the system pick a free loopback port; after Stop nothing listens there, so
    /// requests sent to it fail.
    /// </summary>
    protected static int ClosedPort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // Saved lists: Brasil with Sao Leopoldo and Porto Alegre, US with San Francisco, and the choice.
    protected static void SavedChoice(string country, string state, string city, string otherCountry = "US", string otherCity = "San Francisco")
    {
        PlayerPrefs.SetInt("StartedBefore", 1);
        PlayerPrefs.SetString("Pa\u00C3\u00ADs0", "Brasil");
        PlayerPrefs.SetString("Pa\u00C3\u00ADs0:Cidade0", "Sao Leopoldo");
        PlayerPrefs.SetString("Pa\u00C3\u00ADs0:Cidade1", "Porto Alegre");
        PlayerPrefs.SetString("Pa\u00C3\u00ADs1", otherCountry);
        PlayerPrefs.SetString("Pa\u00C3\u00ADs1:Cidade0", otherCity);
        PlayerPrefs.SetString("Country", country);
        PlayerPrefs.SetString("State", state);
        PlayerPrefs.SetString("City", city);
    }

    /// <summary>
    /// Runs the actions in order and stops at the first one Program.Act rejects.
    /// </summary>
    protected static void Act(params string[] actions)
    {
        foreach (var action in actions) Assert.True(Program.Act(action));
    }

    protected static bool Shown(string path) => Program.Find(path) != null;

    protected static string Text(string path) => Program.Find(path).GetComponent<Text>().text;

    protected static T Get<T>(string path) => Program.Find(path).GetComponent<T>();
}
