/*
 * Reports whether a GET to a URL returns a success status within five seconds. Timeouts, bad URLs
 * and network errors yield false instead of throwing.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

public sealed class UrlChecker
{
    public UrlChecker()
    {
    }

    public async Task<bool> IsReachableAsync(string url)
    {
        try
        {
            using (HttpClient cliente = new HttpClient())
            {
                // Exceeding the 5000 ms limit throws, and the catch turns that into false.
                cliente.Timeout = TimeSpan.FromMilliseconds(5000);
                HttpResponseMessage resposta = await cliente.GetAsync(url);
                if (resposta.IsSuccessStatusCode)
                {
                    return true;
                }
                return false;
            }
        }
        catch
        {
            return false;
        }
    }
}
