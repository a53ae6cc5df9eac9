/*
 * Validates and saves maintenance orders, supplies combo labels, and tracks how far an order has
 * progressed through its consumption items. Salvar validates first, then creates the order on
 * Inclusão or updates it on Alteração through FachadaMovimentos; other CRUD types return only the
 * validation result. IdentificarProcessoAtual walks the order: a Criado order points at itself,
 * then at the first unfinished item, then at the order again until the order reaches Concluido or
 * beyond. ObterQuantidadeProcessos sizes that sequence, and ObterEnumeradorApontamento turns the
 * chosen component kind into an ETipoApontamento.
 */
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorOrdemManutencao
    {
        /// <summary>
        /// Shared by Salvar and the public ValidarDados; each call mutates and returns this same
        /// object, so its Mensagem survives until it is overwritten.
        /// </summary>
        Retorno retorno = new Retorno();

        public Retorno Salvar(OrdemManutencao objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status == true && eTipoCRUD == ETipoCRUD.Inclusão)
                retorno = (new FachadaMovimentos().CriarOrdemManutencao(objeto));
            else if (retorno.Status == true && eTipoCRUD == ETipoCRUD.Alteração)
                retorno = (new FachadaMovimentos().AlterarOrdemManutencao(objeto));

            return (retorno);
        }

        public List<string> PreencherComboStatus()
        {
            return (new List<string>() { "CRIADO", "EM ANDAMENTO", "CONCLUIDO", "FECHADO", "CANCELADO" });
        }

        public List<string> PreencherComboLocal()
        {
            // The first entry is an empty string, so the combo offers a blank choice ahead of the
            // three places.
            return (new List<string>() { "", "CENTRO DE TRABALHO", "ESTACAO DE TRABALHO", "MAQUINA" });
        }

        public Retorno ValidarDados(OrdemManutencao objeto, ETipoCRUD eTipoCRUD)
        {
            #region Exceptions

            // Both Alteração and Finalização need a stored order, so Codigo 0 fails for either.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alteração || eTipoCRUD == ETipoCRUD.Finalização))
            {
                retorno.Status = false;
                retorno.Mensagem = "O movimento não existe!";
                return retorno;
            }

            // Only an exactly empty Numero fails this check; a null one passes it.
            if (objeto.Numero == "" && (eTipoCRUD == ETipoCRUD.Inclusão || eTipoCRUD == ETipoCRUD.Alteração))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Número da ordem de manutenção não pode estar em branco!";
                return retorno;
            }

            #endregion Exceptions


            // valida se algum vai ser retornado
            retorno.Status = true;
            return retorno;
        }

        public OrdemManutencao ObterOMPorCodigo(long codigo)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterOMPorCodigo(codigo));
        }

        public ProgressoManutencao IdentificarProcessoAtual(OrdemManutencao ordem)
        {
            ProgressoManutencao progresso = new ProgressoManutencao();
            // ObterQuantidadeProcessos iterates ItemConsumo, so a null list throws here before any
            // progress is set.
            progresso.QuantidadeProcessos = ObterQuantidadeProcessos(ordem.ItemConsumo);
            progresso.CodigoOrdemManutencao = ordem.Codigo;

            // se a ordem está criada
            if (ordem.Status == EStatus.Criado)
            {
                progresso.StatusProgresso = ordem.Status;
                progresso.EComponente = EComponenteProgresso.OrdemManutencao;
                progresso.CodigoComponente = ordem.Codigo;
                progresso.NomeComponente = ordem.Numero;

                return progresso;
            }

            // iterar pelos itens de consumo verificando se estão finalizados
            foreach(OMItemConsumo item in ordem.ItemConsumo)
            {
                // Items are checked in list order by EStatus's integer value, so any status
                // numbered below Concluido counts as unfinished and stops the walk at that item.
                if ((int)item.Status < (int)EStatus.Concluido)
                {
                    progresso.StatusProgresso = item.Status;
                    progresso.EComponente = EComponenteProgresso.ConsumoItem;
                    progresso.CodigoComponente = item.CodigoConsumo;
                    progresso.NomeComponente = item.Nome;
                    // This writes into the existing progresso.Produto and reads item.Produto, so
                    // both objects must already exist or a NullReferenceException is thrown.
                    progresso.Produto.Codigo = item.Produto.Codigo;
                    progresso.Produto.Quantidade = item.Quantidade;

                    return progresso;
                }
            }

            // Caso todos os itens estejam prontos, a própria ordem precisa ser concluída
            if ((int)ordem.Status < (int)EStatus.Concluido)
            {
                progresso.StatusProgresso = ordem.Status;
                progresso.EComponente = EComponenteProgresso.OrdemManutencao;
                progresso.CodigoComponente = ordem.Codigo;
                progresso.NomeComponente = ordem.Numero;

                return progresso;
            }
            else
            {
                // An order at Concluido or beyond returns only the process count and order code,
                // with no component chosen.
                return progresso;
            }
        }

        /// <summary>
        /// Counts two steps plus one per item; for example, an order with three consumption items
        /// gives 2 + 3 = 5.
        /// </summary>
        public long ObterQuantidadeProcessos(List<OMItemConsumo> itens)
        {
            long quantidade = 2;
            foreach (OMItemConsumo item in itens)
            {
                quantidade++;
            }

            return quantidade;
        }

        public ETipoApontamento ObterEnumeradorApontamento(EComponenteProgresso eComponente)
        {
            switch (eComponente)
            {
                case EComponenteProgresso.OrdemManutencao:
                    return ETipoApontamento.MAN;
                case EComponenteProgresso.ConsumoItem:
                    return ETipoApontamento.COI;
            }
            // Any component kind other than the two listed falls back to MAN.
            return ETipoApontamento.MAN;
        }

        /// <summary>
        /// Whatever status is given is forwarded to AtualizarStatusOrdemManutencao, not only a
        /// finishing one.
        /// </summary>
        public Retorno FinalizarOrdemManutencao(EStatus status, long Codigo)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.AtualizarStatusOrdemManutencao(status, Codigo));
        }
    }
}
