/*
 * Validates and saves shift entries (LancamentoTurno) through FachadaMovimentos, maps a date to a
 * weekday number, and reads shifts and operator activities. Salvar calls ValidarDados first. If
 * the Retorno fails, it is returned and nothing is saved. If it passes, the object is created on
 * Inclusão or updated for any other CRUD type. ValidarDados sets fields on the instance-level
 * retorno and returns it, so that one object persists across calls on the same controller.
 */
using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorLancamentoTurno
    {
        Retorno retorno = new Retorno();

        public Retorno Salvar(LancamentoTurno objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status == true)
            {
                if (eTipoCRUD == ETipoCRUD.Inclusão)
                    return (new FachadaMovimentos().CriarLancamentoTurno(objeto));
                else
                    return (new FachadaMovimentos().AlterarLancamentoTurno(objeto));
            }

            return (retorno);
        }

        private Retorno ValidarDados(LancamentoTurno objeto, ETipoCRUD eTipoCRUD)
        {
            #region Exceptions

            // Alteração needs a stored record; Codigo 0 is treated as never saved.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alteração))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Turno não existe";
                return retorno;
            }

            #endregion Exceptions

            // Only new entries with Codigo 0 are checked for a date.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Inclusão))
            {
                if (objeto.DataCriacao.ToString() == String.Empty)
                {
                    retorno.Status = false;
                    retorno.Mensagem = "A Data deve ser informada!";
                    return retorno;
                }
            }

            // valida se algum vai ser retornado
            retorno.Status = true;
            return retorno;
        }

        /// <summary>
        /// Numbers days from Sunday as 0 up to Friday as 5, the same values DayOfWeek itself uses;
        /// a Wednesday, for example, yields 3. Saturday, and any value not listed, falls to default
        /// and returns 6.
        /// </summary>
        public int ObterDiaSemana(DateTime dia)
        {
            switch(dia.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                default:
                    return 6;
            }
        }

        public LancamentoTurno ObterTurnoPorCodigo(long codigo)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterTurnoPorCodigo(codigo));
        }

        /// <summary>
        /// The codigo is forwarded to the facade as the operator key.
        /// </summary>
        public List<TurnoAtividade> ObterAtividadePorOperador(long codigo)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterAtividadePorOperador(codigo));
        }
    }
}
