/*
 * Validates, saves and deletes operator records through FachadaCadastros. It removes an operator's
 * link to a shift, a workstation or a machine by passing both codes straight to the facade.
 * Excluir and Salvar run ValidarDados first and only reach the facade when Status is true. Each
 * facade call uses a fresh FachadaCadastros, so the only state kept between calls is the Retorno
 * field.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadOperador : IControladorCadastros<Operador>
    {
        #region Instancias
        /// <summary>
        /// After a successful Excluir this holds the facade's Retorno, which the next ValidarDados
        /// then overwrites in place.
        /// </summary>
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(Operador objeto)
        {
            // Validated as EXCLUIR, so only a zero Codigo blocks deletion and a blank Nome does
            // not.
            retorno = ValidarDados(objeto, ETipoCRUD.EXCLUIR);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadOperador(objeto);
            return retorno;
        }

        public Retorno ExcluirTurnoDoOperador(long codigoOperador, long codigoTurno)
        {
            return new FachadaCadastros().ExcluirTurnoDoOperador(codigoOperador, codigoTurno);
        }

        public Retorno ExcluirEstacaoTrabalhoDoOperador(long codigoOperador, long codigoET)
        {
            return new FachadaCadastros().ExcluirEstacaoTrabalhoDoOperador(codigoOperador, codigoET);
        }

        public Retorno ExcluirMaquinaDoOperador(long codigoOperador, long codigoMaquina)
        {
            return new FachadaCadastros().ExcluirMaquinaDoOperador(codigoOperador, codigoMaquina);
        }

        public Retorno Salvar(Operador objeto, ETipoCRUD eTipoCRUD)
        {
            // Any type other than CRIAR, EXCLUIR included, reaches AlterarCadOperador once
            // validation passes.
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                if (eTipoCRUD == ETipoCRUD.CRIAR)
                    return new FachadaCadastros().CriarCadOperador(objeto);
                else
                    return new FachadaCadastros().AlterarCadOperador(objeto);

            }
            else
                return retorno;
        }

        public Retorno ValidarDados(Operador objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 with ALTERAR or EXCLUIR fails before the name is checked. Example: CRIAR
            // with Codigo 0 and a non-empty Nome passes both checks, while CRIAR with Nome ""
            // fails on the name.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O operador não existe!";
                return retorno;
            }
            else if (objeto.Nome == "" && (eTipoCRUD == ETipoCRUD.CRIAR || eTipoCRUD == ETipoCRUD.ALTERAR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O nome não pode estar em branco!";
                return retorno;
            }
            else
            {
                retorno.Status = true;
                return retorno;
            }
        }

        public Operador ObterOperador(long codigoOperador)
        {
            return new FachadaCadastros().ObterOperador(codigoOperador);
        }
    }
}
