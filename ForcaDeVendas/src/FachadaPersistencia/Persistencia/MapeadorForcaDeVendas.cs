using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    /// <summary>
    /// Base of the sales-force mappers: works on the database the catalogue names for the company
    /// of the logged credential, and reads lists with the columns given by name.
    /// </summary>
    public abstract class MapeadorForcaDeVendas : MapeadorAbstrato
    {
        protected override void iniciar()
        {
            var credencial = ContextoPrincipal.Principal == null ? null : ContextoPrincipal.Principal.Credencial as Credencial;
            if (credencial == null || credencial.CodigoEmpresa <= 0)
                return;
            var identificador = credencial.CodigoEmpresa.ToString();
            if (GerenteConexao.BancoAtivo == null || GerenteConexao.BancoAtivo.Identificador != identificador)
                GerenteConexao.DefinaConexaoAtiva(identificador);
        }

        /// <summary>Runs the query (parameters as name, value pairs) and builds one item per row.</summary>
        protected List<T> Liste<T>(string sql, Func<ICursor, T> monte, params object[] parametros)
        {
            var lista = new List<T>();
            using (var comando = Prepare(sql, parametros))
            using (var cursor = comando.ObtenhaCursor())
                while (cursor.Proximo())
                    lista.Add(monte(cursor));
            return lista;
        }

        protected int Execute(string sql, params object[] parametros)
        {
            using (var comando = Prepare(sql, parametros))
                return comando.Execute();
        }

        /// <summary>Inserts every item in one transaction; the result carries how many.</summary>
        public Retorno InsiraTodos<T>(IEnumerable<T> itens, Action<T> insira)
        {
            InicieTransacao();
            try
            {
                var quantidade = 0;
                foreach (var item in itens)
                {
                    insira(item);
                    quantidade++;
                }
                AceiteTransacao();
                return new Retorno(true, quantidade);
            }
            catch
            {
                RejeiteTransacao();
                throw;
            }
        }

        private IComando Prepare(string sql, object[] parametros)
        {
            var comando = ObtenhaComando(sql);
            for (var i = 0; i < parametros.Length; i += 2)
                comando.AdicioneParametro((string)parametros[i], parametros[i + 1]);
            return comando;
        }
    }
}
