/*
 * Turns a remittance's payments into a bank remittance file and reads bank return files back into
 * domain records. GerarRemessa converts the configuration and payments to connector adapters,
 * names the file, has the connector write it, and only when that succeeds advances the stored file
 * sequence and then records the remittance; the first failing Retorno is returned unchanged.
 * ObterRetorno has the connector parse a directory, converts each record and attaches the stored
 * payment it matches.
 */
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using MivoZa.FachadaPersistencia.Fachadas;
using BoletoConector.Utilitarios;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;

namespace MivoZa.Controle.Processos
{
    public abstract class ProcessoPagamento
    {
        public static Retorno GerarRemessa(Remessa remessa)
        {
            FachadaPagamento fachadaPagamento = new FachadaPagamento();
            var configuracaoAdapter = UtilitarioAdaptacao.ConverterConfiguracaoPagamentoParaAdapter(remessa.ConfiguracaoPagamento);
            var pagamentosAdapter = UtilitarioAdaptacao.ConverterPagamentosParaAdapter(remessa.Pagamentos);
            remessa.DataGeracao = DateTime.Now;
            // The count of remittances already generated that day arrives in CodigoRegistro;
            // adding one gives this file's ordinal.
            var quantidadeRemessaDia = fachadaPagamento.ObterQuandidadeRemessasDia(remessa.DataGeracao).CodigoRegistro + 1;
            string sufixo = "";

            sufixo = "RM";
         

            // Example: generated on 7 March with two earlier remittances that day gives RM + 0703
            // + 03 = RM070303; PadLeft only pads up to two digits, so a 100th file gets three.
            remessa.NomeArquivo = sufixo + remessa.DataGeracao.ToString("ddMM") + quantidadeRemessaDia.ToString().PadLeft(2, '0');

            var ret = UtilitarioPagamento.GerarRemessa(pagamentosAdapter, configuracaoAdapter, remessa.NomeArquivo);

            if (ret.Status)
            {

                // Runs only after the connector reported success; if this update fails, the
                // remittance is not recorded and the failing Retorno is returned.
                ret = fachadaPagamento.AtualizarSequenciaRemessa(remessa.ConfiguracaoPagamento.Codigo, remessa.ConfiguracaoPagamento.SequenciaArquivoRemessa + 1);
                if (!ret.Status)
                    return ret;

                return fachadaPagamento.CriarRegistroRemessa(remessa);
            }

            return ret;
            
        }
       

        public static RetornoConsulta<RetornoCobranca> ObterRetorno(ConfiguracaoPagamento configuracao, string diretorioArquivo)
        {

            var retornoAdaspter = UtilitarioRetornoPagamento.ObterRetorno(UtilitarioAdaptacao.ConverterConfiguracaoPagamentoParaAdapter(configuracao), diretorioArquivo);
            // On failure only the connector's message is returned, and no records are converted.
            if (retornoAdaspter.Retorno.Status)
            {
                FachadaPagamento fachadaPagamento = new FachadaPagamento();
                List<RetornoCobranca> retornos = new List<RetornoCobranca>();
                foreach (var ret in retornoAdaspter.Registros)
                {



                           RetornoCobranca retorno = UtilitarioAdaptacao.ConverterAdapterParaRetornoCobranca(ret);


                        // The stored payment is found by configuration code, the title's document
                        // number and NossoNumero as text.
                        var pag = fachadaPagamento.ObterPagamento(configuracao.Codigo, retorno.Boleto.Titulo.NumeroDocumento, retorno.Boleto.NossoNumero.ToString());
                        // Records with no matching payment are still returned, with Pagamento left
                        // unset.
                        if (pag != null)
                        {
                            retorno.Pagamento = pag;

                        }

                        retornos.Add(retorno);

                    }


                return new RetornoConsulta<RetornoCobranca>( retornos);


            }
            return new RetornoConsulta<RetornoCobranca>( retornoAdaspter.Retorno.Mensagem);
        }
    }
}
