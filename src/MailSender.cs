/*
 * Builds and sends one email through SmtpClient per constructor call, so creating an instance is
 * the send. Each overload turns its arguments into a different subject, body and recipient,
 * joining them with strings from StringTable.vl. Every constructor sets up the same client: host,
 * port, sender and credentials come from AppSettings members brought in by the using static
 * directive, with SSL on and network delivery. Send failures are caught inside the constructor;
 * most overloads then put a status text in ResultMessage, three leave it empty, and one also fills
 * ErrorDetail.
 */
using System;
using System.Net;
using System.Net.Mail;
using static AppSettings;

public sealed class MailSender
{
    /// <summary>
    /// Stays empty in the overloads whose catch is empty and that set no success text, so their
    /// callers cannot tell whether the mail went.
    /// </summary>
    public string ResultMessage = string.Empty;
    /// <summary>
    /// Set only by the fourteen-argument overload, when its send throws.
    /// </summary>
    public string ErrorDetail = string.Empty;

    /// <summary>
    /// Sends erro after a fixed body prefix, with SmtpServer as subject, to the AppVersion address;
    /// ResultMessage gets one text on success and another on failure.
    /// </summary>
    public MailSender(string erro)
    {

        // All ten constructors repeat this setup, so a change to host, port, SSL or credentials
        // has to be made in each of them.
        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        // Credentials is assigned after UseDefaultCredentials, because setting that property
        // replaces the client's credentials.
        client.Credentials = cr;

        // MailAddress parses the sender here, outside the try, so a malformed address throws out
        // of the constructor instead of reaching the failure text.
        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = StringTable.vl(2112618496) + erro;
        // MailAddressCollection.Add accepts a comma-separated list, so this member may name
        // several recipients.
        msg.To.Add(AppVersion);

        try
        {

            // Send is synchronous and blocks until the server accepts the message or an exception
            // is raised.
            client.Send(msg);
            ResultMessage = StringTable.vl(2112618542);
        }
        catch
        {
            // The bare catch drops the exception; only this fixed text reaches the caller.
            ResultMessage = StringTable.vl(2112618576);
        }

    }

    /// <summary>
    /// Reports result and erro together under a fixed subject instead of SmtpServer; its failure
    /// text is the same one the single-argument overload uses.
    /// </summary>
    public MailSender(string erro, string result)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = StringTable.vl(2112619446);
        msg.Body = StringTable.vl(2112619502) + result + StringTable.vl(2112619509) + erro;
        msg.To.Add(AppVersion);

        try
        {

            client.Send(msg);
            ResultMessage = StringTable.vl(2112619293);
        }
        catch
        {
            ResultMessage = StringTable.vl(2112618576);
        }

    }

    /// <summary>
    /// Sends erro, path and result to the FolderName address; a send failure is swallowed and
    /// ResultMessage stays empty.
    /// </summary>
    public MailSender(string erro, string path, string result)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = StringTable.vl(2112619359) + erro + StringTable.vl(2112619370) + path + StringTable.vl(2112619151) + result;
        msg.To.Add(FolderName);

        try
        {

            client.Send(msg);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Adds detalhe after result, with labels between the fields, and like the previous overload
    /// reports nothing back.
    /// </summary>
    public MailSender(string erro, string path, string result, string detalhe)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = StringTable.vl(2112619162) + erro + StringTable.vl(2112619192) + path + StringTable.vl(2112619370) + result + StringTable.vl(2112619229) + detalhe;
        msg.To.Add(FolderName);

        try
        {

            client.Send(msg);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Sends to FolderName and sets its own success and failure texts; b and c are appended with no
    /// separator between them.
    /// </summary>
    public MailSender(string erro, string path, string a, string b, string c)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = StringTable.vl(2112619239) + erro + StringTable.vl(2112619249) + path + StringTable.vl(2112619039) + a + StringTable.vl(2112619044) + b + c;
        msg.To.Add(FolderName);

        try
        {

            client.Send(msg);
            ResultMessage = StringTable.vl(2112619058);
        }
        catch
        {
            ResultMessage = StringTable.vl(2112619119);
        }

    }

    /// <summary>
    /// Joins erro and a to e with the same separator between each neighbouring pair and sends to
    /// IconPath: six values give five separators.
    /// </summary>
    public MailSender(string erro, string a, string b, string c, string d, string e)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = erro + StringTable.vl(2112634313) + a + StringTable.vl(2112634313) + b + StringTable.vl(2112634313) + c + StringTable.vl(2112634313) + d + StringTable.vl(2112634313) + e;
        msg.To.Add(IconPath);

        try
        {

            client.Send(msg);
            ResultMessage = StringTable.vl(2112619058);
        }
        catch
        {
            ResultMessage = StringTable.vl(2112619119);
        }

    }

    /// <summary>
    /// The body is erro alone, and the status texts differ from those of the six-argument overload.
    /// </summary>
    public MailSender(string erro, string a, string b, string c, string d, string e, string f)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = erro;
        msg.To.Add(IconPath);

        try
        {

            client.Send(msg);
            ResultMessage = StringTable.vl(2112634305);
        }
        catch
        {
            ResultMessage = StringTable.vl(2112634364);
        }

    }

    /// <summary>
    /// Uses the same separated layout, with d written by DateTime.ToString in the current culture's
    /// format.
    /// </summary>
    public MailSender(string erro, string a, string b, string c, DateTime d, string e, string f, string g)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = erro + StringTable.vl(2112634313) + a + StringTable.vl(2112634313) + b + StringTable.vl(2112634313) + c + StringTable.vl(2112634313) + d.ToString() + StringTable.vl(2112634313) + e + StringTable.vl(2112634313) + f + StringTable.vl(2112634313) + g;
        msg.To.Add(IconPath);

        try
        {

            client.Send(msg);
            ResultMessage = StringTable.vl(2112634305);
        }
        catch
        {
            ResultMessage = StringTable.vl(2112634364);
        }
    }

    /// <summary>
    /// Joins fourteen values, one separator between each pair; l is an int turned into text with
    /// ToString.
    /// </summary>
    public MailSender(string erro, string a, string b, string c, string d, string e, string f, string g, string h, string i, string j, string k, int l, string m)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        msg.Body = erro + StringTable.vl(2112634313) + a + StringTable.vl(2112634313) + b + StringTable.vl(2112634313) + c + StringTable.vl(2112634313) + d + StringTable.vl(2112634313) + e + StringTable.vl(2112634313) + f + StringTable.vl(2112634313) + g + StringTable.vl(2112634313) + h + StringTable.vl(2112634313) + i + StringTable.vl(2112634313) + j + StringTable.vl(2112634313) + k + StringTable.vl(2112634313) + l.ToString() + StringTable.vl(2112634313) + m;
        msg.To.Add(IconPath);

        try
        {

            client.Send(msg);
            // The success text spans two lines joined by Environment.NewLine.
            ResultMessage = StringTable.vl(2112634176) + Environment.NewLine + StringTable.vl(2112634211);
        }
        catch (Exception ex)
        {
            // Unlike the other overloads, the caller gets the raw exception message in
            // ResultMessage and a fixed text in ErrorDetail.
            ErrorDetail = StringTable.vl(2112634000);
            ResultMessage = ex.Message;
        }
    }

    /// <summary>
    /// Builds a labelled report in which every argument follows its own fixed label, ending with
    /// dataHora in current-culture format; sent to FolderName, and a failed send is swallowed.
    /// </summary>
    public MailSender(string protocolo, string nomeItem, string nomeSubmenu, string nomeMenu, string info, string path, string ip, string log,
                      string versao, string contato, string fantasia, string endereco, string bairro, string cidade, string uf, string telefone, DateTime dataHora)
    {

        SmtpClient client = new SmtpClient();
        NetworkCredential cr = new NetworkCredential();
        MailMessage msg = new MailMessage();

        client.Host = AudioPath;
        client.Port = SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        cr.UserName = LogFileName;
        cr.Password = ErrorFileName;
        client.Credentials = cr;

        msg.From = new MailAddress(LogPath);
        msg.Subject = SmtpServer;
        // Labels pair with values by position, so a new field needs its label and its value
        // inserted at the same place.
        msg.Body = StringTable.vl(2112634027) + protocolo + StringTable.vl(2112634039) + nomeItem + StringTable.vl(2112634078) + nomeSubmenu + StringTable.vl(2112634085) + nomeMenu + StringTable.vl(2112634099) + info + StringTable.vl(2112633877) + path + StringTable.vl(2112619229) + ip + StringTable.vl(2112633889) + log + StringTable.vl(2112633922) +
                   versao + StringTable.vl(2112633954) + contato + StringTable.vl(2112634783) + fantasia + StringTable.vl(2112634795) + endereco + StringTable.vl(2112634807) + bairro + StringTable.vl(2112634844) + cidade + StringTable.vl(2112634860) + uf + StringTable.vl(2112634872) + telefone + StringTable.vl(2112634632) + dataHora.ToString();
        msg.To.Add(FolderName);

        try
        {

            client.Send(msg);
        }
        catch
        {

        }
    }

}
