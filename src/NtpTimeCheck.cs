/*
 * Asks NTP servers from a fixed list for the offset between local and network time. It shuts the
 * application down when applying that offset lands on a different calendar date than the local
 * clock.
 */
using GuerrillaNtp;
using System;
using System.Windows;

public sealed class NtpTimeCheck
{
    public NtpTimeCheck()
    {
    }

    public static TimeSpan GetNetworkOffset()
    {
        string[] ntpServers = { StringTable.vl(2112662345), StringTable.vl(2112662359), StringTable.vl(2112662397), StringTable.vl(2112662148) };
        // Servers are tried in list order; the first successful answer is returned, and any
        // exception moves on to the next.
        foreach (var server in ntpServers)
        {
            try
            {
                using (var ntp = new NtpClient(server, 123))
                {
                    ntp.Timeout = TimeSpan.FromSeconds(5);
                    NtpPacket packet = ntp.Query();
                    return packet.CorrectionOffset;
                }
            }
            catch
            {
                //tenta ntp'no server
            }
        }
        // Zero when every server fails, which makes CheckClockDrift see no drift.
        return TimeSpan.Zero;
        // caso não consiga retorna 0
    }

    public static void CheckClockDrift()
    {

        TimeSpan ajuste = GetNetworkOffset();
        // Only dates are compared. Local 23:50 with a +20 minute offset gives the next day and
        // triggers shutdown, while a 3 hour offset at noon does not.
        if ((DateTime.Now + ajuste).Date != DateTime.Now.Date)
        {
            
            MessageBox.Show(StringTable.vl(2112662167) + Environment.NewLine + StringTable.vl(2112662233),
                            AppSettings.AppFolderName + StringTable.vl(2112662266), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            Application.Current.Shutdown();
        }
    }
}
