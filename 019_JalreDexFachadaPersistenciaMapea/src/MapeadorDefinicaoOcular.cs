/*
 * Builds an IDefinicaoOcular from the row a cursor currently points at. A new object comes from
 * CriadorPrescricao. Codigo is read as a long and the eight other fields as strings, each from a
 * lower-case column of the same name.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

using JalreDex.PrototipoCriador.Criadores.DominioProblema;

using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Persistencia.ConexaoBancoDados;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    public class MapeadorDefinicaoOcular : MapeadorAbstrato
    {
        protected override void iniciar()
        {
        }

        public static IDefinicaoOcular ObtemObjetoNegocio(ICursor cursor)
        {
            IDefinicaoOcular definicao = CriadorPrescricao.CrieDefinicaoOcular();
            // Columns are looked up by name, so the query feeding this cursor must select codigo,
            // adicao, alt, cil, curva, diametro, dnp, eixo and esf.
            definicao.Codigo = cursor.ObtenhaLongo("codigo");
            definicao.Adicao = cursor.ObtenhaString("adicao");
            definicao.ALT = cursor.ObtenhaString("alt");
            definicao.CIL = cursor.ObtenhaString("cil");
            definicao.Curva = cursor.ObtenhaString("curva");
            definicao.Diametro = cursor.ObtenhaString("diametro");
            definicao.DNP = cursor.ObtenhaString("dnp");
            definicao.Eixo = cursor.ObtenhaString("eixo");
            definicao.ESF = cursor.ObtenhaString("esf");

            return definicao;
        }
    }
}
