/*
 * Reports whether an HTTP GET to a fixed address succeeds within five seconds, returning 0 for a
 * success status and 1 for any other status, a timeout or any exception.
 */
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

public static class ConnectivityChecker
{
    [System.Diagnostics.DebuggerStepThrough]
    public static async Task<int> CheckConnectivityAsync()
    {
        try
        {
            using HttpClient client = new();
            client.Timeout = TimeSpan.FromSeconds(5);

            HttpResponseMessage response = await client.GetAsync(StringTable.vl(2112662046));
            return response.IsSuccessStatusCode ? 0 : 1;
        }
        catch
        {
            return 1;
        }


    }

    public static int CheckConnectivity()
    {
        // Runs the async check on the thread pool and blocks until its result is ready.
        int result = Task.Run(() => CheckConnectivityAsync()
        ).Result;
        return result;
    }

}
