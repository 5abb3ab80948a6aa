extern alias SmtpLib;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using SmtpLib::SmtpServer;
using SmtpLib::SmtpServer.Protocol;
using SmtpLib::SmtpServer.Storage;
using Xunit;

public class PrintSettingsTests : LocalData
{
    [Fact]
    public void SettingsAreSavedAsJsonLoadedAndCopiedIntoAppSettings()
    {
        var store = new SettingsStore();
        Assert.Equal(7, store.Load().AumentaEspaco);
        var settings = new PrintSettings { SenhaConf = AesCipher.Encrypt("segredo"), TentativaLicenca = AesCipher.Encrypt("3"), ClubeVantagem = "es-ES", AumentaEspaco = 9, FavoritosCartazes = true };
        store.Save(settings);
        Assert.Contains("\"AumentaEspaco\": 9", System.IO.File.ReadAllText(AppSettings.DataRootFolder + "PrintSettings.json"));

        SettingsCopier.ApplySettings(new SettingsStore().Load());

        Assert.Equal("segredo", AppSettings.PaymentReference);
        Assert.Equal("3", AppSettings.ThemeName);
        Assert.Equal("es-ES", AppSettings.LanguageCode);
        Assert.Equal(9, AppSettings.ItemsPerPage);
        Assert.True(AppSettings.IsNotificationEnabled);
    }
}

public class RuleTests
{
    [Theory]
    [InlineData("11.222.333/0001-81", true)]
    [InlineData("11222333000181", true)]
    [InlineData("11222333000182", false)]
    [InlineData("1122233300018", false)]
    public void TaxIdIsChecked(string cnpj, bool valid) => Assert.Equal(valid, TaxIdValidator.IsValid(cnpj));

    [Fact]
    public void ListIsCutIntoChunks() =>
        Assert.Equal(new[] { 3, 3, 1 }, Enumerable.Range(1, 7).ToList().Chunk(3).Select(c => c.Count));
}

public class NetworkTests
{
    [Fact]
    public async Task UrlIsReachableOnlyWhenSomethingAnswers()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        _ = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            await stream.ReadAsync(new byte[4096]);
            await stream.WriteAsync(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
        });
        Assert.True(await new UrlChecker().IsReachableAsync("http://127.0.0.1:" + port + "/"));
        listener.Stop();
        Assert.False(await new UrlChecker().IsReachableAsync("http://127.0.0.1:" + port + "/"));

    }

    [Fact]
    public void ConnectivityIsReportedMissingWhenTheSiteCannotBeReached()
    {
        // The checked site is reached through a proxy on this machine that refuses it: no traffic leaves.
        var proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        var refused = Task.Run(async () =>
        {
            using var client = await proxy.AcceptTcpClientAsync();
            var stream = client.GetStream();
            await stream.ReadAsync(new byte[4096]);
            await stream.WriteAsync(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\n\r\n"));
        });
        var previous = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        try
        {
            Assert.Equal(1, ConnectivityChecker.CheckConnectivity());
            Assert.True(refused.Wait(5000));
        }
        finally
        {
            HttpClient.DefaultProxy = previous;
            proxy.Stop();
        }
    }
}

public class MailTests
{
    sealed class Inbox : MessageStore
    {
        public readonly List<string> Messages = new List<string>();
        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            lock (Messages) Messages.Add(System.Text.Encoding.UTF8.GetString(buffer.ToArray()));
            return Task.FromResult(SmtpResponse.Ok);
        }
    }

    static X509Certificate2 Certificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using var made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

#pragma warning disable SYSLIB0014
    [Fact]
    public async Task EachFormSendsThroughStartTlsAndReportsFailureWithoutServer()
    {
        int port = FreePort();
        var inbox = new Inbox();
        var options = new SmtpServerOptionsBuilder().ServerName("localhost").Endpoint(e => e.Port(port, false).Certificate(Certificate())).Build();
        var services = new SmtpLib::SmtpServer.ComponentModel.ServiceProvider();
        services.Add(inbox);
        using var stop = new CancellationTokenSource();
        var server = new SmtpLib::SmtpServer.SmtpServer(options, services);
        var running = server.StartAsync(stop.Token);
        ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        AppSettings.AudioPath = "localhost";
        AppSettings.SmtpPort = port;
        AppSettings.AppVersion = "loja@example.com";

        Assert.Equal("Mensagem enviada.", new MailSender("falha X").ResultMessage);
        Assert.Equal("Resultado enviado.", new MailSender("e", "r").ResultMessage);
        new MailSender("e", "p", "r");
        new MailSender("e", "p", "r", "d");
        Assert.Equal("Aviso enviado.", new MailSender("e", "p", "a", "b", "c").ResultMessage);
        Assert.Equal("Aviso enviado.", new MailSender("e", "a", "b", "c", "d", "e").ResultMessage);
        Assert.Equal("Pedido enviado.", new MailSender("e", "a", "b", "c", "d", "e", "f").ResultMessage);
        Assert.Equal("Pedido enviado.", new MailSender("e", "a", "b", "c", DateTime.Now, "e", "f", "g").ResultMessage);
        Assert.Equal("Cadastro enviado.\r\nEm breve entraremos em contato.".Replace("\r\n", Environment.NewLine), new MailSender("e", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", 1, "m").ResultMessage);
        new MailSender("p", "i", "s", "m", "info", "path", "ip", "log", "v", "c", "f", "e", "b", "ci", "uf", "tel", DateTime.Now);

        Assert.Equal(10, inbox.Messages.Count);
        Assert.Contains("Erro informado: falha X", inbox.Messages[0]);
        Assert.Contains("To: suporte@example.com", inbox.Messages[9]);

        stop.Cancel();
        await Task.WhenAny(running, Task.Delay(5000));
        Assert.Equal("Não foi possível enviar a mensagem.", new MailSender("falha X").ResultMessage);
        Assert.Equal("Não foi possível enviar o aviso.", new MailSender("e", "p", "a", "b", "c").ResultMessage);
        var refused = new MailSender("e", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", 1, "m");
        Assert.Equal("Não foi possível enviar o cadastro.", refused.ErrorDetail);
    }
#pragma warning restore SYSLIB0014
}
