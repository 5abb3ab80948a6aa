using System;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the program's start in a HOME of its own (its Documents folder is the Personal folder),
// with AppSettings as a new process has it.
public abstract class LocalData : IDisposable
{
    protected readonly string Home = Path.Combine(Path.GetTempPath(), "cartazes-" + Guid.NewGuid().ToString("N"));

    protected LocalData()
    {
        Directory.CreateDirectory(Path.Combine(Home, "Documents"));
        Start();
    }

    protected void Start()
    {
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", null);
        typeof(AppSettings).TypeInitializer.Invoke(null, null);
        AppSettings.InitializeFolders();
    }

    protected static object Scalar(string sql)
    {
        using (var connection = new SqlCeConnection(AppSettings.ConnectionString))
        {
            connection.Open();
            return new SqlCeCommand(sql, connection).ExecuteScalar();
        }
    }

    public void Dispose() => Directory.Delete(Home, true);
}
