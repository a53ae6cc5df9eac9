namespace SPED.PrototipoCriador.Uteis.BO
{
    /// <summary>PIS/COFINS credit use of a period (the data service keeps one per CST group, 101 and 201).</summary>
    public class AproveitamentoCreditoPisCofins
    {
    }
}
