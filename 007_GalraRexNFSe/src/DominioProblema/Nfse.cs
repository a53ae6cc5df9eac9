/*
 * Holds the invoice data plus signature and version strings; InfNfse starts as a new instance, and
 * the mapper writes Assinatura and Versao as plain text elements, dropping them when blank.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class Nfse
    {
        private InfNfse _infNfse = new InfNfse();
        private string _assinatura;
        private string _versao;

        public InfNfse InfNfse
        {
            get { return _infNfse; }
            set { _infNfse = value; }
        }

        public string Assinatura
        {
            get { return _assinatura; }
            set { _assinatura = value; }
        }

        public string Versao
        {
            get { return _versao; }
            set { _versao = value; }
        }
    }
}
