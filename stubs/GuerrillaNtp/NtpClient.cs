// Stand-in for GuerrillaNtp, which no registry here serves: a plain SNTP (RFC 4330) query over UDP.
using System;
using System.Net.Sockets;

namespace GuerrillaNtp
{
    public sealed class NtpClient : IDisposable
    {
        readonly UdpClient udp = new UdpClient();
        readonly string host;
        readonly int port;

        public NtpClient(string host, int port) { this.host = host; this.port = port; }

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(1);

        public NtpPacket Query()
        {
            var request = new byte[48];
            request[0] = 0x23; // version 4, client mode
            DateTime sent = DateTime.UtcNow;
            NtpPacket.Write(request, 40, sent);
            udp.Client.ReceiveTimeout = (int)Timeout.TotalMilliseconds;
            udp.Send(request, request.Length, host, port);
            var remote = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
            byte[] reply = udp.Receive(ref remote);
            DateTime received = DateTime.UtcNow;
            if (reply.Length < 48 || (reply[0] & 7) != 4)
                throw new NtpException("Not an NTP server reply.");
            return new NtpPacket(sent, NtpPacket.Read(reply, 32), NtpPacket.Read(reply, 40), received);
        }

        public void Dispose() => udp.Dispose();
    }

    public sealed class NtpPacket
    {
        static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        internal NtpPacket(DateTime originate, DateTime receive, DateTime transmit, DateTime destination)
        {
            CorrectionOffset = TimeSpan.FromTicks(((receive - originate) + (transmit - destination)).Ticks / 2);
        }

        public TimeSpan CorrectionOffset { get; }

        internal static DateTime Read(byte[] data, int offset)
        {
            ulong seconds = (ulong)data[offset] << 24 | (ulong)data[offset + 1] << 16 | (ulong)data[offset + 2] << 8 | data[offset + 3];
            ulong fraction = (ulong)data[offset + 4] << 24 | (ulong)data[offset + 5] << 16 | (ulong)data[offset + 6] << 8 | data[offset + 7];
            return Epoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
        }

        internal static void Write(byte[] data, int offset, DateTime time)
        {
            ulong ticks = (ulong)(time - Epoch).Ticks;
            ulong value = ticks / TimeSpan.TicksPerSecond << 32 | (ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond;
            for (int i = 7; i >= 0; i--, value >>= 8)
                data[offset + i] = (byte)value;
        }
    }

    public sealed class NtpException : Exception
    {
        public NtpException(string message) : base(message) { }
    }
}
