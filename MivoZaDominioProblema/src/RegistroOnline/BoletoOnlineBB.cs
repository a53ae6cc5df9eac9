namespace MivoZa.DominioProblema.RegistroOnline
{
    /// <summary>
    /// Requisição de registro online de um boleto no Banco do Brasil (o corpo sch:requisicao do
    /// envelope SOAP).
    /// </summary>
    public class BoletoOnlineBB
    {
    }
}
