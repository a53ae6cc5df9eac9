/*
 * Validates and saves operator shift records (TurnoOperador), reports where an operator stands
 * within the shift, and reads operators and their time entries. Salvar runs ValidarDados, and a
 * passing object is created on Inclusão or updated for any other type through FachadaMovimentos.
 * IdentificarProcessoAtual builds a progress snapshot against a four-step sequence, using the
 * operator's Status. Validation results live in the instance's retorno field, which Salvar
 * reassigns and returns.
 */
using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorOperadorTurno
    {
        Retorno retorno = new Retorno();

        public Retorno Salvar(TurnoOperador objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status == true)
            {
                if (eTipoCRUD == ETipoCRUD.Inclusão)
                    return (new FachadaMovimentos().CriarOperadorTurno(objeto));
                else
                    return (new FachadaMovimentos().AlterarOperadorTurno(objeto));
            }

            return (retorno);
        }

        public List<string> PreencherComboStatus()
        {
            // Four labels, the same count as the QuantidadeProcessos of 4 set in
            // IdentificarProcessoAtual.
            return (new List<string>() { "Entrada", "Saída Intervalo", "Retorno Intervalo", "Saída" });
        }

        public ProgressoTurnoOperador IdentificarProcessoAtual(TurnoOperador operador)
        {
            ProgressoTurnoOperador progresso = new ProgressoTurnoOperador();
            progresso.QuantidadeProcessos = 4;
            // The shift code is taken from CodigoVinculo, and the operator code from the record's
            // own Codigo.
            progresso.CodigoTurno = operador.CodigoVinculo;
            progresso.CodigoOperador = operador.Codigo;

            // verificar se o turno ja terminou!
            // verificação de primeiro processo
            if ((int)operador.Status < 4)
            {
                progresso.StatusProgresso = operador.Status;
                progresso.CodigoComponente = operador.Codigo;
                progresso.NomeComponente = operador.NomeOperador;

                return progresso;
            }
            else
            {
                return progresso;
            }
        }

        private Retorno ValidarDados(TurnoOperador objeto, ETipoCRUD eTipoCRUD)
        {
            #region Exceptions

            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alteração))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Turno não existe";
                return retorno;
            }

            #endregion Exceptions

            // Only a new record with Codigo 0 is checked for an operator.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Inclusão))
            {
                if (objeto.CodigoOperador.ToString() == String.Empty)
                {
                    retorno.Status = false;
                    retorno.Mensagem = "O Operador deve ser informado!";
                    return retorno;
                }
            }

            // valida se algum vai ser retornado
            retorno.Status = true;
            return retorno;
        }

        public TurnoOperador ObterOperadorPorCodigo(long codigo)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterOperadorPorCodigo(codigo));
        }

        /// <summary>
        /// Time entries are read from FachadaApontamentos, while the other reads use
        /// FachadaMovimentos.
        /// </summary>
        public List<ApontamentoTurno> ObterListaApontamentoPorOperador(long codigo)
        {
            FachadaApontamentos fachada = new FachadaApontamentos();
            return (fachada.ObterListaApontamentoPorOperador(codigo));
        }
    }
}
