/*
 * Tracks with one marker file in the system temp folder which device and authentication key
 * started a synchronization and when, so only one runs at a time. SincronizacaoEstahDisponivel
 * reads the file under a static lock and, when it is absent, older than ten minutes or held by the
 * same key, rewrites it with the caller's data; otherwise it returns a failure naming the current
 * holder. ObtenhaSincronizacao reads the file, AtualizarArquivoSincronizacao and
 * SalvarSincronizacao write it and ExcluirArquivoSincronizacao removes it. The lock is static, so
 * it covers every instance, but only within one process.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SabreFramework.DominioProblema;
using ForcaDeVendasWS.DominioProblema.Uteis;

namespace ForcaDeVendasWS.DominioProblema.Uteis.Servicos
{
    public class UtilitarioSincronizacaoXml
    {
        #region Variáveis de Instância

        private const string arquivoDadosSincronizacao = "SincronizacaoFWS.xml";

        /// <summary>
        /// Static so that separate instances still serialize their check-and-claim steps against
        /// each other.
        /// </summary>
        private static readonly object bloqueioSincronizacao = new object();

        #endregion

        #region Métodos Privados

        private string ObtenhaNomeArquivoSincronizacao()
        {
            // GetTempPath returns a path ending in a separator, so plain concatenation gives a
            // full file name.
            return Path.GetTempPath() + arquivoDadosSincronizacao;
        }

        private bool SalvarSincronizacao(Sincronizacao logImportacoes)
        {
            // The record is serialized to a string, parsed into an XElement and saved, replacing
            // any earlier file as a whole.
            var xmlSerializer = new XmlSerializer(typeof(Sincronizacao));

            var xmlDoc = "";
            using (var stringWriter = new StringWriter())
            using (var xmlWriter = XmlWriter.Create(stringWriter))
            {
                xmlSerializer.Serialize(xmlWriter, logImportacoes);
                xmlDoc = stringWriter.ToString();
            }

            var documento = XElement.Parse(xmlDoc);

            documento.Save(this.ObtenhaNomeArquivoSincronizacao());

            // Always true; any failure surfaces as an exception instead.
            return true;
        }

        #endregion

        #region Métodos Públicos

        public void ExcluirArquivoSincronizacao()
        {
            // File.Delete does nothing when the file is missing, so calling this without a running
            // sync is harmless.
            File.Delete(ObtenhaNomeArquivoSincronizacao());
        }

        public Retorno SincronizacaoEstahDisponivel(string aparelho, string chaveAutenticacao)
        {
            // Reading and claiming happen under one lock so two callers cannot both find the slot
            // free and both claim it.
            lock (bloqueioSincronizacao)
            {
                var sincrozinazacoEmExecucao = ObtenhaSincronizacao();
                if (sincrozinazacoEmExecucao == null)
                {
                    // No marker file means no sync is running, so the caller claims it.
                    return new Retorno(AtualizarArquivoSincronizacao(aparelho, chaveAutenticacao));
                }
                // Example: a sync started 12 minutes ago by key A lets key B take over, since 12 >
                // 10; at 5 minutes B is refused, while A itself renews, resetting DataInicio to
                // now.
                var diferencaEmMinutos = (DateTime.Now - sincrozinazacoEmExecucao.DataInicio).TotalMinutes;
                if (diferencaEmMinutos > 10 || sincrozinazacoEmExecucao.ChaveAutenticacao == chaveAutenticacao)
                {
                    return new Retorno(AtualizarArquivoSincronizacao(aparelho, chaveAutenticacao));
                }
                return new Retorno(false,
                    "Por favor aguarde! Sincronizacão em andamento no aparelho: "
                    + sincrozinazacoEmExecucao.Aparelho + ", Chave de autenticação: " +
                    sincrozinazacoEmExecucao.ChaveAutenticacao);
            }
        }

        public bool AtualizarArquivoSincronizacao(string aparelho, string chaveAutenticacao)
        {
            try
            {
                Sincronizacao dadosSincronizacao = new Sincronizacao();
                dadosSincronizacao.DataInicio = DateTime.Now;
                dadosSincronizacao.Aparelho = aparelho;
                dadosSincronizacao.ChaveAutenticacao = chaveAutenticacao;
                this.SalvarSincronizacao(dadosSincronizacao);
                return true;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        public Sincronizacao ObtenhaSincronizacao()
        {
            try
            {
                if (File.Exists(this.ObtenhaNomeArquivoSincronizacao()))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Sincronizacao));
                    // DTD processing is prohibited and no resolver is set, so the file's external
                    // references are not followed while reading.
                    XmlTextReader textReader = new XmlTextReader(this.ObtenhaNomeArquivoSincronizacao());
                    textReader.DtdProcessing = DtdProcessing.Prohibit;
                    textReader.XmlResolver = null;
                    Sincronizacao sinc = (Sincronizacao)xmlSerializer.Deserialize(textReader);
                    textReader.Close();
                    return sinc;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Any read or deserialization failure is reported with this prefix before the
                // original message.
                throw new Exception("Falha ao obter dado arquivo xml!" + ex.Message);
            }
        }

        #endregion
    }
}
