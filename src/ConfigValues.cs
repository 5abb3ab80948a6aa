/// <summary>
/// Holds one record of fourteen values in private fields. Each field is exposed as a pair of
/// same-named methods: the parameterless one returns the field and the one taking a value
/// overwrites it. No method validates, trims or converts. A getter returns null for any string
/// never set, and zero or false for the numeric and bool fields. Callers fill an instance through
/// the setters and read it back.
/// </summary>
public sealed class ConfigValues
{
    /// <summary>
    /// Read and written only through the Code pair.
    /// </summary>
    private string cnpj;
    private string razaoSocial;
    private string fantasia;
    private string contato;
    private string endereco;
    private string bairro;
    private string cidade;
    private string estado;
    private string mensalidade;
    /// <summary>
    /// Backs the Price pair.
    /// </summary>
    private decimal areceber;
    /// <summary>
    /// Backs the Discount pair.
    /// </summary>
    private decimal pago;
    private int emissoes;
    /// <summary>
    /// Backs the Copies pair.
    /// </summary>
    private int ultimoItem;
    /// <summary>
    /// Backs the IsEnabled pair, so IsEnabled() returns exactly what was last stored here.
    /// </summary>
    private bool excluir;

    /// <summary>
    /// Leaves every field at its default until the setters are called.
    /// </summary>
    public ConfigValues()
    {

    }
    public string Code()
    {
        return cnpj;
    }
    public void Code(string value)
    {
        cnpj = value;
    }
    public string Label()
    {
        return razaoSocial;
    }
    public void Label(string value)
    {
        razaoSocial = value;
    }
    public string Title()
    {
        return fantasia;
    }
    public void Title(string value)
    {
        fantasia = value;
    }
    public string Owner()
    {
        return contato;
    }
    public void Owner(string value)
    {
        contato = value;
    }
    public string Notes()
    {
        return endereco;
    }
    public void Notes(string value)
    {
        endereco = value;
    }
    public string Tag()
    {
        return bairro;
    }
    public void Tag(string value)
    {
        bairro = value;
    }
    public string Reference()
    {
        return cidade;
    }
    public void Reference(string value)
    {
        cidade = value;
    }
    public string Comment()
    {
        return estado;
    }
    public void Comment(string value)
    {
        estado = value;
    }
    public string Footer()
    {
        return mensalidade;
    }
    public void Footer(string value)
    {
        mensalidade = value;
    }
    public decimal Price()
    {
        return areceber;
    }
    public void Price(decimal value)
    {
        areceber = value;
    }
    public decimal Discount()
    {
        return pago;
    }
    public void Discount(decimal value)
    {
        pago = value;
    }
    public int Quantity()
    {
        return emissoes;
    }
    public void Quantity(int value)
    {
        emissoes = value;
    }
    public int Copies()
    {
        return ultimoItem;
    }
    public void Copies(int value)
    {
        ultimoItem = value;
    }
    public bool IsEnabled()
    {
        return excluir;
    }
    public void IsEnabled(bool value)
    {
        excluir = value;
    }
}
