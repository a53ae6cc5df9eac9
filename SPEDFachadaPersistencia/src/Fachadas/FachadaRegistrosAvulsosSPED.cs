/*
 * Reads, inserts, updates and deletes the accountant row of sped_contabilista, keyed by document
 * type, building every statement from one column array. PesquisarRegistro refills the record's
 * Campos in column order. The writers bind parameter @ci for column i, taking c0 from the record's
 * document type and the others from Campos by position. They return false when no row changed or
 * when any exception is thrown.
 */
using System;
using System.Linq;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Apresentacao.Dinamica.Intefaces;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SPED.FachadaPersistencia.DominioProblema;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Interfaces.Fachada;

namespace SPED.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Keeps the records typed in by hand (the accountant of record 0100, one per document type) in
    /// sped_contabilista; Campos[i] is column i.
    /// </summary>
    [InterfaceReferencia(typeof(IFachadaRegistrosAvulsosSPED))]
    public class FachadaRegistrosAvulsosSPED : MapeadorAbstrato, IFachadaRegistrosAvulsosSPED
    {
        private static readonly string[] colunas = { "tipo_documento", "nome", "cpf", "crc", "cnpj", "cep", "endereco", "numero", "complemento", "bairro", "fone", "fax", "email", "cod_mun" };

        public IDadosInformacao PesquisarRegistro(IDadosInformacao registro)
        {
            var contabilista = (IDadosContabilista)registro;
            using (var comando = ObtenhaComando("SELECT " + string.Join(", ", colunas) + " FROM sped_contabilista WHERE tipo_documento = @tipo"))
            using (var cursor = comando.AdicioneParametro("tipo", Convert.ToInt32(contabilista.TipoDocumento.Id)).ObtenhaCursor())
            {
                // Cleared first, so a document type with no row leaves Campos empty rather than
                // holding the previous values.
                contabilista.Campos.Clear();
                // Only the first matching row is read, and every column, tipo_documento included,
                // is read as a string.
                if (cursor.Proximo())
                    foreach (var coluna in colunas)
                        contabilista.Campos.Add(new CampoInformacao(coluna, cursor.ObtenhaString(coluna)));
            }
            return contabilista;
        }

        public bool SalvarRegistro(IDadosInformacao registro)
        {
            // One placeholder per column, e.g. (tipo_documento, nome, ...) VALUES (@c0, @c1, ...)
            // up to @c13.
            return Execute("INSERT INTO sped_contabilista (" + string.Join(", ", colunas) + ") VALUES (" + string.Join(", ", colunas.Select((c, i) => "@c" + i)) + ")", registro);
        }

        public bool AtualizarRegistro(IDadosInformacao registro)
        {
            // Skip(1) keeps the key out of SET, and the index is shifted by one so that nome = @c1
            // lines up with Campos[1]; the row is found by @c0.
            return Execute("UPDATE sped_contabilista SET " + string.Join(", ", colunas.Skip(1).Select((c, i) => c + " = @c" + (i + 1))) + " WHERE tipo_documento = @c0", registro);
        }

        public bool ExcluirRegistro(IDadosInformacao registro)
        {
            // Only @c0 is used here, but Execute still binds all fourteen parameters.
            return Execute("DELETE FROM sped_contabilista WHERE tipo_documento = @c0", registro);
        }

        private bool Execute(string sql, IDadosInformacao registro)
        {
            try
            {
                using (var comando = ObtenhaComando(sql))
                {
                    var contabilista = (IDadosContabilista)registro;
                    // A shorter Campos binds null for the rest: with 5 fields, columns 5 to 13 get
                    // null. Campos[0] is never read, since c0 comes from TipoDocumento.
                    for (int i = 0; i < colunas.Length; i++)
                        comando.AdicioneParametro("c" + i, i == 0 ? Convert.ToInt32(contabilista.TipoDocumento.Id) : (i < registro.Campos.Count ? registro.Campos[i].Valor : null));
                    // True only if at least one row was affected, so an UPDATE or DELETE for a
                    // type with no row returns false.
                    return comando.Execute() > 0;
                }
            }
            catch (Exception)
            {
                // Any failure, including a registro that is not an IDadosContabilista, is reported
                // only as false, with no detail.
                return false;
            }
        }
    }
}
