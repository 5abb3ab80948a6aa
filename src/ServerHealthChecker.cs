/*
 * Checks whether a fixed HTTPS address answers a GET with a success status within five seconds,
 * giving 0 on success and 1 on a failure status, a timeout or any exception.
 */
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

public static class ServerHealthChecker
{
    [System.Diagnostics.DebuggerStepThrough]
    public static async Task<int> CheckHealthAsync()
    {
        try
        {
            using HttpClient client = new();
            client.Timeout = TimeSpan.FromSeconds(5);

            HttpResponseMessage response = await client.GetAsync("https://donations.example/");
            return response.IsSuccessStatusCode ? 0 : 1;
        }
        catch
        {
            return 1;
        }
    }

    public static int CheckHealth()
    {
        // Task.Run lets a synchronous caller block on Result without the await having to resume on
        // the caller's own thread.
        int result = Task.Run(() => CheckHealthAsync()
        ).Result;
        return result;
    }

}
