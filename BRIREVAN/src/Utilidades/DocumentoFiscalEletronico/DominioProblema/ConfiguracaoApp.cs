using NFe.Classes.Informacoes.Emitente;
using NFe.Danfe.Base.NFCe;
using NFe.Utils;

namespace BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema
{
    /// <summary>What the connector hands the NF-e library: service settings, issuer, CSC and the DANFCe's settings.</summary>
    public class ConfiguracaoApp
    {
        public ConfiguracaoServico CfgServico { get; set; }
        public emit Emitente { get; set; } = new emit();
        public ConfiguracaoCsc ConfiguracaoCsc { get; set; } = new ConfiguracaoCsc();
        public ConfiguracaoDanfeNfce ConfiguracaoDanfeNfce { get; set; } = new ConfiguracaoDanfeNfce();
    }

    /// <summary>The NFC-e's taxpayer security code and its id, given by the state.</summary>
    public class ConfiguracaoCsc
    {
        public string CIdToken { get; set; }
        public string Csc { get; set; }
    }
}
