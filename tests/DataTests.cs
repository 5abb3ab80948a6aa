using System;
using System.IO;
using System.Linq;
using Xunit;

public class StartTests : LocalData
{
    [Fact]
    public void FirstRunCreatesDatabaseAndDefaultsAndNextRunKeepsStoredData()
    {
        Assert.True(File.Exists(AppSettings.DataRootFolder + AppSettings.DatabaseFileName));
        Assert.True(Directory.Exists(AppSettings.BackupFolderName) && Directory.Exists(AppSettings.TempFolderName) && Directory.Exists(AppSettings.ImageFolder));
        new SettingsLoader();
        Assert.Equal("00000000000000", AppSettings.AppCopyright);
        new NameCommandExecutor("KEY-1");

        Start();

        new SettingsReader();
        Assert.Equal("KEY-1", AppSettings.CurrentUserKey);
        Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Parametros"));
        Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Senha"));
    }

    [Fact]
    public void MissingTablesAreCreatedAgainWithTheirDefaultRows()
    {
        Scalar("DROP TABLE Recibo");
        Scalar("DROP TABLE Log");
        Scalar("DROP TABLE Senha");

        Start();

        new SettingsLoader2();
        Assert.Equal(1, AppSettings.PageSize);
        Assert.Equal("Laser", AppSettings.LastMessage);
        new LastDateLoader();
        Assert.Equal(DateTime.Now.Date, AppSettings.ModifiedDate.Date);
        new FirstValueLoader();
        Assert.Equal("0", AppSettings.CurrentUserRole);
    }

    [Fact]
    public void DatabaseChecksReportSuccessAndFailure()
    {
        Assert.Equal(string.Empty, new DatabaseInitializer().Error);
        Assert.Equal("Operação concluída.", new DatabaseProbe().ResultMessage);
        Assert.Equal("Operação concluída.", new ConnectionTester().ResultMessage);

        AppSettings.ConnectionString = "Data Source=" + Path.Combine(Home, "missing.sdf") + ";Password=x";
        Assert.Equal("Não foi possível acessar o banco de dados.", new DatabaseInitializer().Error);
        Assert.Equal("Não foi possível acessar o banco de dados.", new DatabaseProbe().ResultMessage);
        Assert.Equal("Não foi possível acessar o banco de dados.", new ConnectionTester().ResultMessage);
    }
}

public class LoaderTests : LocalData
{
    [Fact]
    public void LoadersReadTheDefaultRows()
    {
        new SettingsLoader();
        Assert.Equal("loja@example.com", AppSettings.AppVersion);
        Assert.Equal("Loja", AppSettings.AppAuthor);
        AppSettings.AppCopyright = null;
        new NameLoader();
        Assert.Equal("00000000000000", AppSettings.AppCopyright);
        new ConnectionSettingLoader();
        Assert.Equal("1.0", AppSettings.AppTitle);
        Assert.Equal("Dados carregados.", new CampaignLoader().Status);
        Assert.Equal(string.Empty, AppSettings.ModuleName);
        Assert.Equal("Perfil carregado.", new ProfileLoader().ResultMessage);
        Assert.Equal(1, AppSettings.ProfileId);
        Assert.Equal("Brasil", AppSettings.ProfileCountry);
        new CountLoader();
        Assert.Equal(0, AppSettings.ClosedCount);
        new TotalLoader();
        Assert.Equal(1, AppSettings.CancelCount);
        Assert.Equal(0, new ScalarIntReader().ReadIntValue());
    }

    [Fact]
    public void StoredKeyIsReadBackAndItsAbsenceReported()
    {
        Assert.Equal("Nenhum registro encontrado.", new SettingsReader().GetStatusMessage());
        Assert.Equal("0", AppSettings.CurrentUserKey);
        Assert.Equal("Licença ativada.", new NameCommandExecutor("ABCDE-FGHIJ").Status);
        Assert.Equal("Consulta concluída.", new SerialLoader().Message());
        Assert.Equal("ABCDE-FGHIJ", AppSettings.CurrentUserKey);
        new DatabaseInitializer();
        new SettingsReader();
        Assert.Equal("0", AppSettings.CurrentUserKey);

        Scalar("DROP TABLE Licenca");
        Assert.StartsWith("Erro na consulta: ", new SettingsReader().GetStatusMessage());
    }

    [Fact]
    public void LoadersFallBackWhenNothingIsStored()
    {
        Scalar("DELETE FROM Parametros");
        Scalar("DELETE FROM Recibo");
        Scalar("DELETE FROM Perfil");
        AppSettings.ModuleName = AppSettings.LastMessage = "x";
        AppSettings.ClosedCount = AppSettings.CancelCount = AppSettings.PageSize = 9;
        new CampaignLoader();
        new CountLoader();
        new TotalLoader();
        new SettingsLoader2();
        new LastDateLoader();
        Assert.Equal(string.Empty, AppSettings.ModuleName);
        Assert.Equal(0, AppSettings.ClosedCount);
        Assert.Equal(0, AppSettings.CancelCount);
        Assert.Equal(0, AppSettings.PageSize);
        Assert.Equal(string.Empty, AppSettings.LastMessage);
        Assert.Equal(0, AppSettings.DefaultPage);
        Assert.Equal(0, new ScalarIntReader().ReadIntValue());
        Assert.Equal("Nenhum perfil cadastrado.", new ProfileLoader().ResultMessage);
    }
}

public class WriterTests : LocalData
{
    [Fact]
    public void WritersStoreWhatTheLoadersReadBack()
    {
        new ItemSaver(3);
        new TotalLoader();
        Assert.Equal(3, AppSettings.CancelCount);
        new IdCommandExecutor(5);
        new CountLoader();
        Assert.Equal(5, AppSettings.ClosedCount);
        new RecordSaver("Natal");
        new CampaignLoader();
        Assert.Equal("Natal", AppSettings.ModuleName);
        new PairStatusWriter(2, "2.0");
        new ConnectionSettingLoader();
        Assert.Equal("2.0", AppSettings.AppTitle);
        new StatusWriterByInt(1);
        Assert.Equal(1, new ScalarIntReader().ReadIntValue());
        var date = new DateTime(2030, 5, 6, 7, 8, 9);
        Assert.Equal("Data registrada.", new StatusWriterByDate(date).StatusMessage);
        new LastDateLoader();
        Assert.Equal(date, AppSettings.ModifiedDate);
        new RecordInserter("11222333000181", "Mercado", "Mercadinho", "Ana", "ana@example.com", "1133334444", "Rua A", "10", "Centro", "Santos", "SP");
        new SettingsLoader();
        Assert.Equal("11222333000181", AppSettings.AppCopyright);
        Assert.Equal("SP", AppSettings.AppSupportHours);
    }

    [Fact]
    public void SingleValueWritersUpdateTheParameters()
    {
        Assert.Equal("Dados atualizados.", new ValueStatusWriter(4).StatusMessage);
        Assert.Equal("Registro atualizado.", new CounterStatusWriter(6).StatusMessage);
        Assert.Equal("Dados atualizados.", new ItemInserter(7).Status);
        Assert.Equal("Registro atualizado.", new IdNonQueryExecutor(8).Status);
        Assert.Equal("Dados atualizados.", new TextCommandRunner("aviso").ResultMessage);
        Assert.Equal("Registro gravado.", new TimestampRecorder(new DateTime(2031, 1, 2)).ResultMessage);
        Assert.Equal("Dados atualizados.", new IdCommandRunner(9).ResultMessage);
        Assert.Equal("Registro atualizado.", new IdStatusRecorder(10).ResultMessage);
        Assert.Equal("4|6|7|8|aviso|2031-01-02|9|10", Scalar("SELECT PrecoNormal || '|' || PrecoVenda || '|' || ProxCodigo || '|' || Bib || '|' || Texto || '|' || substr(UltimaExecucao, 1, 10) || '|' || Perfil || '|' || Status FROM Parametros"));
    }

    [Fact]
    public void ProfileIsSavedAndDeleted()
    {
        Assert.Equal("Perfil gravado.", new RecordSaver2("2", "Filial", "f@example.com", "11", "Rua B", "Santos", "11000-000", "Brasil", "SP", "Centro", "123").Status);
        Assert.Equal("Perfil excluído.", new RecordSaver2("Padrão").Status);
        new ProfileLoader();
        Assert.Equal(2, AppSettings.ProfileId);
        Assert.Equal("Filial", AppSettings.ProfileName);
        Assert.Equal("11000-000", AppSettings.ProfileZipCode);
    }

    [Fact]
    public void UpserterInsertsThenUpdates()
    {
        Assert.Equal("Instalação registrada.", new RecordUpserter(1, "ref", "loja", "-23.9", "-46.3", "host", "00:11", "1h").StatusMessage);
        Assert.Equal("Instalação atualizada.", new RecordUpserter(2, "ref", "loja", "-23.9", "-46.3", "host", "00:11", "2h").StatusMessage);
        Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Instalacao"));
        Assert.Equal("2h", Scalar("SELECT Runtime FROM Instalacao"));
        Scalar("DROP TABLE Instalacao");
        Assert.StartsWith("Erro ao registrar a instalação: ", new RecordUpserter(1, "", "", "", "", "", "", "").StatusMessage);
    }
}

public class PricingLabelTests : LocalData
{
    [Fact]
    public void LabelIsAddedFoundEditedAndDeleted()
    {
        Assert.Equal("Registro gravado.", new RecordInserter2("7891000", "Arroz 5kg", "20.90", "24.90").StatusMessage);
        new RecordInserter2("7892000", "Feijão 1kg", "7.50", "8.90");

        var row = new IdDataLoader(7891000).ResultTable.Rows[0];
        Assert.Equal(new object[] { "7891000", "Arroz 5kg", "20.90", "24.90", "24.90" }, row.ItemArray.Take(5));
        Assert.Equal("Arroz 5kg", new DataTableLoader("789100").Table.Rows[0][1]);
        Assert.Equal("7892000", new SearchTableLoader("feij").ResultTable.Rows.Cast<System.Data.DataRow>().Single()["Itemcode"]);
        Assert.Equal(2, new AllRowsLoader().ResultTable.Rows.Count);

        new DefaultValueLoader("7891000");
        Assert.Equal("7891000", AppSettings.FoundItemCode);
        new DefaultValueLoader("5");
        Assert.Equal("0", AppSettings.FoundItemCode);
        AppSettings.RecordState = 0;
        Assert.Equal("Registro encontrado.", new ParameterizedRecordUpdater("7891000").StatusMessage);
        new ParameterizedRecordUpdater("5");
        Assert.Equal(1, AppSettings.RecordState);

        Assert.Equal("Registro salvo.", new ProductSaver("7891000", "Arroz 1kg", "5.10", "5.90", "5.50").Status);
        Assert.Equal(new object[] { "Arroz 1kg", "5.10", "5.90", "5.50" }, new IdDataLoader(7891000).ResultTable.Rows[0].ItemArray.Skip(1).Take(4));

        Assert.Equal("Etiqueta excluída.", new RecordWriter("7891000").Status);
        Assert.Equal(0, new IdDataLoader(7891000).ResultTable.Rows.Count);
        Assert.Equal(1, new AllRowsLoader().ResultTable.Rows.Count);
        new RecordWriter();
        Assert.Equal(0, new AllRowsLoader().ResultTable.Rows.Count);
    }

    [Fact]
    public void ReportsFilterByDescription()
    {
        new RecordInserter2("1", "Leite integral", "4.00", "4.50");
        new RecordInserter2("2", "Café", "15.00", "17.00");
        var full = new ReportQuery();
        full.Run("leite", true);
        Assert.Equal("Consulta concluída.", full.Title());
        Assert.Equal(7, full.Results().Columns.Count);
        Assert.Equal("1", full.Results().Rows.Cast<System.Data.DataRow>().Single()[0]);
        var brief = new ReportQuery();
        brief.Run("caf", false);
        Assert.Equal(3, brief.Results().Columns.Count);
        Assert.Equal("17.00", brief.Results().Rows[0][2]);

        Assert.Equal("2", new DataRowFinder().FindDataRow("Caf")["Itemcode"]);
        Assert.Null(new DataRowFinder().FindDataRow("nada"));

        Scalar("DROP TABLE Etiquetas");
        var failed = new ReportQuery();
        failed.Run("x", true);
        Assert.StartsWith("Erro no relatório: ", failed.Title());
        Assert.StartsWith("Erro ao localizar o registro: ", Assert.Throws<Exception>(() => new DataRowFinder().FindDataRow("x")).Message);
    }
}
