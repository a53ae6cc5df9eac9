/*
 * Reads users from usuario as framework Credencial objects and checks rows of usuario_permissao,
 * all through MapeadorBase.Liste with one shared row reader.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Interfaces;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>Users (usuario: nome is the login) and their permissions (usuario_permissao).</summary>
    public class MapeadorCredencial : MapeadorBase
    {
        public ICredencial ObtenhaCredencial(long codigo)
        {
            // Looks up by code without checking inativo, unlike ObtenhaCredenciais, and gives null
            // when no user has the code.
            return Liste("SELECT codigo, nome, senha FROM usuario WHERE codigo = @codigo", c => c.AdicioneParametro("codigo", codigo), ObtenhaCredencial).FirstOrDefault();
        }

        /// <summary>Active users by code (EFiltrosPesquisa.Codigo) or else by the beginning of the login.</summary>
        public IList<ICredencial> ObtenhaCredenciais(string valor, EFiltrosPesquisa filtro)
        {
            // long.Parse throws when valor is not a whole number within range.
            if (EFiltrosPesquisa.Codigo.Equals(filtro))
                return Liste("SELECT codigo, nome, senha FROM usuario WHERE inativo = 0 AND codigo = @valor", c => c.AdicioneParametro("valor", long.Parse(valor)), ObtenhaCredencial);
            // ILIKE ignores case and the appended "%" makes a prefix match: e.g. "adm" finds
            // "admin" and "ADM01".
            return Liste("SELECT codigo, nome, senha FROM usuario WHERE inativo = 0 AND nome ILIKE @valor ORDER BY nome", c => c.AdicioneParametro("valor", valor + "%"), ObtenhaCredencial);
        }

        public bool VerifiquePermissao(long codigoUsuario, ETipoPermissao permissao)
        {
            // The permission is compared by its enumeration Id, as converted by MapeadorBase.Id,
            // and any matching row gives true.
            return Liste("SELECT 1 FROM usuario_permissao WHERE codigousuario = @usuario AND permissao = @permissao",
                c => c.AdicioneParametro("usuario", codigoUsuario).AdicioneParametro("permissao", Id(permissao)), cursor => true).Any();
        }

        private static ICredencial ObtenhaCredencial(ICursor cursor)
        {
            return new Credencial(cursor.ObtenhaString("nome"), cursor.ObtenhaString("senha")) { Codigo = cursor.ObtenhaLongo("codigo") };
        }
    }
}
