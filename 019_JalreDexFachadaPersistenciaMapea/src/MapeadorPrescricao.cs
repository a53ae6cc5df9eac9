/*
 * Maps eyeglass prescriptions between domain objects and three tables, all linked by
 * codigoreceita: a header row in receita, detail rows in detalhereceita for far and near vision of
 * each eye, and an optional row in acuidadevisual. Saving inserts the header first and takes its
 * generated codigo, because every child insert and later update is keyed by that value. Updating
 * rewrites the header, then for each part present on the object checks whether a matching child
 * row exists and either updates it or inserts a new one. Reading builds one object per header row
 * through ObtenhaBMO, which loads details and acuity with further queries. All SQL is built as
 * text, with values passed through the ObtenhaDataToBD, ObtenhaPrescritorToBD and ObtenhaTextoToBD
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Enumeradores;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorPrescricao))]
    public class MapeadorPrescricao : MapeadorAbstrato, IMapeadorPrescricao
    {
        /// <summary>
        /// Empty override: this mapper does no setup of its own.
        /// </summary>
        protected override void iniciar()
        {
            
        }

        /// <summary>
        /// Inserts the header, stores the generated key in receita.Codigo, then inserts only the
        /// detail and acuity parts that are non-null. Returns the same object it was given, now
        /// carrying its key.
        /// </summary>
        public IPrescricao SalvarPrescricao(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO receita (data, tipo, codigopaciente, codigomedico, ");
            // The date goes through ObtenhaDataToBD, so a missing or MinValue date is written as
            // SQL NULL and any other date is written as a quoted date without its time.
            sql.Append("fontearmacao, tipolenteoculos) values (" + this.ObtenhaDataToBD(receita.DataPrescricao) + ", ");
            // Enum Ids are turned into text and parsed as short, so an Id whose text is not a
            // number in the short range throws before anything is written.
            sql.Append(short.Parse(receita.Tipo.Id.ToString()) + ", ");
            sql.Append(receita.Paciente.Codigo + ", ");
            sql.Append(this.ObtenhaPrescritorToBD(receita) + ", ");
            sql.Append(short.Parse(receita.FonteArmacao.Id.ToString()) + ", ");
            // A null lens type is stored as 0. ObtenhaBMO maps 0 back to null, so the write side
            // and the read side must keep using the same value.
            sql.Append(short.Parse(EnumeradorAbstrato<ETipoLenteOculos>.IsNull(receita.TipoLenteOculos) ? "0" : receita.TipoLenteOculos.Id.ToString()) + ") RETURNING codigo");

            // RETURNING codigo makes the insert yield one value, the new key. The key must be set
            // here, before the child inserts below, because each of them writes receita.Codigo
            // into codigoreceita.
            receita.Codigo = Convert.ToInt64(this.ObtenhaComando(sql.ToString()).ObtenhaValorUnico());

            // Each eye is saved on its own, so a prescription with only a right far-vision eye
            // produces exactly one detail row.
            if (receita.Longe != null)
            {
                if (receita.Longe.OlhoDireito != null)
                    this.SalvarPrescricaoLongeOD(receita);

                if (receita.Longe.OlhoEsquerdo != null)
                    this.SalvarPrescricaoLongeOE(receita);
            }

            if (receita.Perto != null)
            {
                if (receita.Perto.OlhoDireito != null)
                    this.SalvarPrescricaoPertoOD(receita);

                if (receita.Perto.OlhoEsquerdo != null)
                    this.SalvarPrescricaoPertoOE(receita);
            }   

            // Acuity is written only when present. On the read side, ObtenhaAcuidadeVisual returns
            // null when no row exists, so both sides treat absence the same way.
            if (receita.AcuidadeVisual != null)
            {
                this.SalvarAcuidadeVisual(receita);    
            }
            return receita;
        }

        /// <summary>
        /// Here "latest" means the row with the highest codigo for the patient, not the latest
        /// date. A null patient or a patient with no rows gives null.
        /// </summary>
        public IPrescricao ConsultaUltimaPrescricaoPaciente(IPaciente paciente)
        {
            if (paciente == null)
                return null;

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, data, tipo, codigopaciente, ");
            sql.Append("codigomedico, fontearmacao, tipolenteoculos FROM receita WHERE codigopaciente = " + paciente.Codigo);
            // The subquery picks the single largest codigo for the patient, so at most one row
            // comes back.
            sql.Append(" AND codigo = (SELECT MAX(codigo) FROM receita WHERE codigopaciente = " + paciente.Codigo + ")");

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            IPrescricao receita = null;

            // The using block disposes the cursor whether or not a row is found; the return inside
            // it still disposes it on the way out.
            using (cursor)
            if (cursor.Proximo())
            {
                receita = this.ObtenhaBMO(cursor);
                return receita;
            }

            return receita;
        }

        /// <summary>
        /// Looks up one prescription by key and returns null when no row has that codigo.
        /// </summary>
        public IPrescricao ConsultaPrescricao(long codPrescricao)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, data, tipo, codigopaciente, codigomedico, fontearmacao, tipolenteoculos ");
            sql.Append("FROM receita WHERE codigo = " + codPrescricao);

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            IPrescricao receita = null;

            using (cursor)
            if (cursor.Proximo())
            {
                receita = this.ObtenhaBMO(cursor);
                return receita;
            }

            return receita;
        }

        /// <summary>
        /// Loads every prescription in key order. Each row triggers further work inside ObtenhaBMO
        /// (prescriber and patient lookups plus the detail and acuity queries), so the cost grows
        /// with the size of the table. The outer cursor stays open while those queries run.
        /// </summary>
        public List<IPrescricao> ObtemTodasPrescricaos()
        {
            List<IPrescricao> lista = new List<IPrescricao>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT r.codigo, r.data, r.tipo, r.codigopaciente, r.codigomedico, r.fontearmacao, ");
            sql.Append("r.tipolenteoculos ");
            sql.Append("FROM receita r ");
            sql.Append("ORDER BY r.codigo");

            using (ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            { 
                while (cursor.Proximo())
                {
                    IPrescricao prescricao = this.ObtenhaBMO(cursor);
                    lista.Add(prescricao);
                }
            }
            return lista;
        }

        /// <summary>
        /// Returns the prescriber key as text, or the bare word NULL so that the column receives
        /// SQL NULL when no prescriber is set.
        /// </summary>
        private string ObtenhaPrescritorToBD(IPrescricao receita)
        {
            if (receita.Prescritor == null)
                return "NULL";

            return receita.Prescritor.Codigo.ToString();
        }

        /// <summary>
        /// Rewrites the header row by codigo, then brings each present child part in line: it
        /// updates the part when a matching row exists and inserts it otherwise. Parts that are
        /// null on the object are left as they are in the database, and nothing is deleted.
        /// </summary>
        public void AlterarPrescricao(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE receita SET data = " + this.ObtenhaDataToBD(receita.DataPrescricao) + ", ");
            sql.Append("tipo = " + short.Parse(receita.Tipo.Id.ToString()) + ", ");
            sql.Append("codigopaciente = " + receita.Paciente.Codigo + ", ");
            sql.Append("codigomedico = " + this.ObtenhaPrescritorToBD(receita) + ", ");
            sql.Append("fontearmacao = " + short.Parse(receita.FonteArmacao.Id.ToString()) + ", ");
            sql.Append("tipolenteoculos = " + short.Parse(EnumeradorAbstrato<ETipoLenteOculos>.IsNull(receita.TipoLenteOculos) ? "0" : receita.TipoLenteOculos.Id.ToString()));
            sql.Append(" WHERE codigo = " + receita.Codigo);
            // The header is updated before the children. The children are matched by
            // receita.Codigo, which must already be the stored key.
            this.ObtenhaComando(sql.ToString()).Execute();

            if (receita.Longe != null)
            {
                if (receita.Longe.OlhoDireito != null)
                {
                    // Existence is checked by distance and eye description, but the update below
                    // matches by the eye's own Codigo. That value must identify the existing row,
                    // or the update changes nothing.
                    if (this.ExisteDetalheReceita(receita, receita.Longe, receita.Longe.OlhoDireito))
                        this.AlterarPrescricaoLongeOD(receita);
                    else
                        this.SalvarPrescricaoLongeOD(receita);
                }

                if (receita.Longe.OlhoEsquerdo != null)
                {
                    if (this.ExisteDetalheReceita(receita, receita.Longe, receita.Longe.OlhoEsquerdo))
                        this.AlterarPrescricaoLongeOE(receita);
                    else
                        this.SalvarPrescricaoLongeOE(receita);
                }
            }

            if (receita.Perto != null)
            {
                if (receita.Perto.OlhoDireito != null)
                {
                    if (this.ExisteDetalheReceita(receita, receita.Perto, receita.Perto.OlhoDireito))
                        this.AlterarPrescricaoPertoOD(receita);
                    else
                        this.SalvarPrescricaoPertoOD(receita);
                }

                if (receita.Perto.OlhoEsquerdo != null)
                {
                    if (this.ExisteDetalheReceita(receita, receita.Perto, receita.Perto.OlhoEsquerdo))
                        this.AlterarPrescricaoPertoOE(receita);
                    else
                        this.SalvarPrescricaoPertoOE(receita);
                }
            }

            if (receita.AcuidadeVisual != null)
            {
                // The acuity update matches only by codigoreceita, so it rewrites every acuity row
                // of this prescription.
                if (this.ExisteAcuidadeVisual(receita))
                    this.AlterarAcuidadeVisual(receita);
                else
                    this.SalvarAcuidadeVisual(receita);
            }
        }

        public void ExcluirPrescricao(IPrescricao receita)
        {
            throw new NotSupportedException();
        }

        public IList<IPrescricao> ObtenhaTodos(params object[] args)
        {
            IList<IPrescricao> listMO = new List<IPrescricao>();

            return listMO;
        }

        /// <summary>
        /// Inserts the right eye's far-vision row. The value list follows the column list order:
        /// ten quoted text values, then the unquoted numeric codigoreceita. definicaoocular takes
        /// the distance's Posicao.Descricao and posicaoocular takes the eye's, so both Posicao
        /// values must be non-null.
        /// </summary>
        private void SalvarPrescricaoLongeOD(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO detalhereceita (posicaoocular, definicaoocular, adicao, alt, cil, curva, ");
            sql.Append("diametro, dnp, eixo, esf, codigoreceita) values ('");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Posicao.Descricao) + "', '" + this.ObtenhaTextoToBD(receita.Longe.Posicao.Descricao) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Adicao) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.ALT) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.CIL) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Curva) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Diametro) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.DNP) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Eixo) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.ESF) + "', ");
            sql.Append(receita.Codigo + ")");
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same shape as SalvarPrescricaoLongeOD, for the left eye at far distance.
        /// </summary>
        private void SalvarPrescricaoLongeOE(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO detalhereceita (posicaoocular, definicaoocular, adicao, alt, cil, curva, ");
            sql.Append("diametro, dnp, eixo, esf, codigoreceita) values ('");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Posicao.Descricao) + "', '" + this.ObtenhaTextoToBD(receita.Longe.Posicao.Descricao) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Adicao) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.ALT) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.CIL) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Curva) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Diametro) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.DNP) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Eixo) + "', '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.ESF) + "', ");
            sql.Append(receita.Codigo + ")");
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same shape as SalvarPrescricaoLongeOD, for the right eye at near distance;
        /// definicaoocular comes from receita.Perto.Posicao.
        /// </summary>
        private void SalvarPrescricaoPertoOD(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO detalhereceita (posicaoocular, definicaoocular, adicao, alt, cil, curva, ");
            sql.Append("diametro, dnp, eixo, esf, codigoreceita) values ('");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Posicao.Descricao) + "', '" + this.ObtenhaTextoToBD(receita.Perto.Posicao.Descricao) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Adicao) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.ALT) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.CIL) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Curva) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Diametro) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.DNP) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Eixo) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.ESF) + "', ");
            sql.Append(receita.Codigo + ")");
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same shape as SalvarPrescricaoLongeOD, for the left eye at near distance.
        /// </summary>
        private void SalvarPrescricaoPertoOE(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO detalhereceita (posicaoocular, definicaoocular, adicao, alt, cil, curva, ");
            sql.Append("diametro, dnp, eixo, esf, codigoreceita) values ('");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Posicao.Descricao) + "', '" + this.ObtenhaTextoToBD(receita.Perto.Posicao.Descricao) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Adicao) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.ALT) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.CIL) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Curva) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Diametro) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.DNP) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Eixo) + "', '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.ESF) + "', ");
            sql.Append(receita.Codigo + ")");
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Inserts the acuity row: six quoted text values (with glasses, without glasses and with
        /// contact lenses, each right eye then left eye), followed by the numeric codigoreceita.
        /// </summary>
        private void SalvarAcuidadeVisual(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO acuidadevisual (oculosod, oculosoe, semoculosod, semoculosoe, ");
            sql.Append("lentecontatood, lentecontatooe, codigoreceita) values ('"); 
            sql.Append(this.ObtenhaTextoToBD(receita.AcuidadeVisual.OculosOD) + "', '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.OculosOE) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.AcuidadeVisual.SemOculosOD) + "', '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.SemOculosOE) + "', '");
            sql.Append(this.ObtenhaTextoToBD(receita.AcuidadeVisual.LenteContatoOD) + "', '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.LenteContatoOE) + "', ");
            sql.Append(receita.Codigo + ")");
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Rewrites all ten text columns of the right eye's far-vision row, matched by both
        /// codigoreceita and the eye's Codigo. If no row matches both, no row is changed.
        /// </summary>
        private void AlterarPrescricaoLongeOD(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE detalhereceita SET posicaoocular = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Posicao.Descricao) + "', ");
            sql.Append("definicaoocular = '" + this.ObtenhaTextoToBD(receita.Longe.Posicao.Descricao) + "', ");
            sql.Append("adicao = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Adicao) + "', ");
            sql.Append("alt = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.ALT) + "', ");
            sql.Append("cil = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.CIL) + "', ");
            sql.Append("curva = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Curva) + "', ");
            sql.Append("diametro = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Diametro) + "', ");
            sql.Append("dnp = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.DNP) + "', ");
            sql.Append("eixo = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.Eixo) + "', ");
            sql.Append("esf = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoDireito.ESF) + "' ");
            sql.Append("WHERE codigoreceita = " + receita.Codigo + " AND codigo = " + receita.Longe.OlhoDireito.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same as AlterarPrescricaoLongeOD, for the left eye at far distance.
        /// </summary>
        private void AlterarPrescricaoLongeOE(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE detalhereceita SET posicaoocular = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Posicao.Descricao) + "', ");
            sql.Append("definicaoocular = '" + this.ObtenhaTextoToBD(receita.Longe.Posicao.Descricao) + "', ");
            sql.Append("adicao = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Adicao) + "', ");
            sql.Append("alt = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.ALT) + "', ");
            sql.Append("cil = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.CIL) + "', ");
            sql.Append("curva = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Curva) + "', ");
            sql.Append("diametro = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Diametro) + "', ");
            sql.Append("dnp = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.DNP) + "', ");
            sql.Append("eixo = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.Eixo) + "', ");
            sql.Append("esf = '" + this.ObtenhaTextoToBD(receita.Longe.OlhoEsquerdo.ESF) + "' ");
            sql.Append("WHERE codigoreceita = " + receita.Codigo + " AND codigo = " + receita.Longe.OlhoEsquerdo.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same as AlterarPrescricaoLongeOD, for the right eye at near distance.
        /// </summary>
        private void AlterarPrescricaoPertoOD(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE detalhereceita SET posicaoocular = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Posicao.Descricao) + "', ");
            sql.Append("definicaoocular = '" + this.ObtenhaTextoToBD(receita.Perto.Posicao.Descricao) + "', ");
            sql.Append("adicao = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Adicao) + "', ");
            sql.Append("alt = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.ALT) + "', ");
            sql.Append("cil = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.CIL) + "', ");
            sql.Append("curva = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Curva) + "', ");
            sql.Append("diametro = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Diametro) + "', ");
            sql.Append("dnp = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.DNP) + "', ");
            sql.Append("eixo = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.Eixo) + "', ");
            sql.Append("esf = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoDireito.ESF) + "' ");
            sql.Append("WHERE codigoreceita = " + receita.Codigo + " AND codigo = " + receita.Perto.OlhoDireito.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Same as AlterarPrescricaoLongeOD, for the left eye at near distance.
        /// </summary>
        private void AlterarPrescricaoPertoOE(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE detalhereceita SET posicaoocular = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Posicao.Descricao) + "', ");
            sql.Append("definicaoocular = '" + this.ObtenhaTextoToBD(receita.Perto.Posicao.Descricao) + "', ");
            sql.Append("adicao = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Adicao) + "', ");
            sql.Append("alt = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.ALT) + "', ");
            sql.Append("cil = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.CIL) + "', ");
            sql.Append("curva = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Curva) + "', ");
            sql.Append("diametro = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Diametro) + "', ");
            sql.Append("dnp = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.DNP) + "', ");
            sql.Append("eixo = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.Eixo) + "', ");
            sql.Append("esf = '" + this.ObtenhaTextoToBD(receita.Perto.OlhoEsquerdo.ESF) + "' ");
            sql.Append("WHERE codigoreceita = " + receita.Codigo + " AND codigo = " + receita.Perto.OlhoEsquerdo.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Rewrites the six acuity values. The WHERE clause uses only codigoreceita, with no row
        /// key.
        /// </summary>
        private void AlterarAcuidadeVisual(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE acuidadevisual SET oculosod = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.OculosOD) + "', ");
            sql.Append("oculosoe = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.OculosOE) + "', ");
            sql.Append("semoculosod = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.SemOculosOD) + "', ");
            sql.Append("semoculosoe = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.SemOculosOE) + "', ");
            sql.Append("lentecontatood = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.LenteContatoOD) + "', ");
            sql.Append("lentecontatooe = '" + this.ObtenhaTextoToBD(receita.AcuidadeVisual.LenteContatoOE) + "' ");
            sql.Append("WHERE codigoreceita = " + receita.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();
        }

        /// <summary>
        /// Builds a prescription from the current cursor row. Enum columns are turned back into
        /// items with ObtenhaItem, the prescriber and patient are fetched through their own
        /// mappers, and details and acuity are loaded by separate queries keyed by codigo. For that
        /// reason codigo must be set before those calls.
        /// </summary>
        private IPrescricao ObtenhaBMO(ICursor cursor)
        {
            IPrescricao receita = CriadorPrescricao.CriePrescricao();
            receita.Codigo = cursor.ObtenhaLongo("codigo");
            receita.DataPrescricao = this.ObtenhaDataFromBD(cursor.ObtenhaData("data"));
            receita.Tipo = EnumeradorAbstrato<ETipoPrescricao>.ObtenhaItem(cursor.ObtenhaShort("tipo"));
            // Each row read triggers both of these lookups, one for codigomedico and one for
            // codigopaciente.
            receita.Prescritor = CriadorMapeadorAtributosPessoa.CrieMapeadorPrescritor().Consultar(cursor.ObtenhaLongo("codigomedico"));
            receita.Paciente = CriadorMapeadorAtributosPessoa.CrieMapeadorPaciente().Consultar(cursor.ObtenhaLongo("codigopaciente"));
            receita.FonteArmacao = EnumeradorAbstrato<EFonteArmacao>.ObtenhaItem(cursor.ObtenhaShort("fontearmacao"));
            // The column is read twice. A value of 0 means no lens type, matching the 0 written by
            // SalvarPrescricao and AlterarPrescricao.
            receita.TipoLenteOculos = cursor.ObtenhaShort("tipolenteoculos") == 0 ? null : EnumeradorAbstrato<ETipoLenteOculos>.ObtenhaItem(cursor.ObtenhaShort("tipolenteoculos"));
            this.PreenchaDetalhesPrescricao(ref receita);
            receita.AcuidadeVisual = this.ObtenhaAcuidadeVisual(receita);
            return receita;
        }

        /// <summary>
        /// Reads the first acuity row for the prescription, or returns null when there is none; any
        /// further rows are ignored.
        /// </summary>
        private IAcuidadeVisual ObtenhaAcuidadeVisual(IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, oculosod, oculosoe, semoculosod, semoculosoe, ");
            sql.Append("lentecontatood, lentecontatooe, codigoreceita ");
            sql.Append("FROM acuidadevisual WHERE codigoreceita = " + receita.Codigo);

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            IAcuidadeVisual acuidade = null;
            
            using (cursor)
            if (cursor.Proximo())
            {
                acuidade = CriadorPrescricao.CrieAcuidadeVisual();
                acuidade.Codigo = cursor.ObtenhaLongo("codigo");
                acuidade.OculosOD = cursor.ObtenhaString("oculosod");
                acuidade.OculosOE = cursor.ObtenhaString("oculosoe");
                acuidade.SemOculosOD = cursor.ObtenhaString("semoculosod");
                acuidade.SemOculosOE = cursor.ObtenhaString("semoculosoe");
                acuidade.LenteContatoOD = cursor.ObtenhaString("lentecontatood");
                acuidade.LenteContatoOE = cursor.ObtenhaString("lentecontatooe");
            }
            return acuidade;
        }


        /// <summary>
        /// Puts each detail row into the matching slot of receita. Rows whose definicaoocular
        /// equals the Longe Id go to Longe and all others go to Perto; within each, rows whose
        /// posicaoocular equals the Direito Id go to the right eye and all others go to the left.
        /// Codigo is set on the existing eye object before that object is replaced, so
        /// receita.Longe, receita.Perto and their eye objects must be non-null. If two rows land in
        /// the same slot, the later one wins.
        /// </summary>
        public void PreenchaDetalhesPrescricao(ref IPrescricao receita)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, posicaoocular, definicaoocular, adicao, alt, cil, curva, diametro, dnp, eixo, esf ");
            sql.Append("FROM detalhereceita WHERE codigoreceita = " + receita.Codigo);

            using (ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            { 
                while (cursor.Proximo())
                {
                    // This is a text comparison against the enum Id. Any other value, including
                    // unexpected text, is treated as near vision.
                    if (cursor.ObtenhaString("definicaoocular").Equals(EDefinicaoOcular.Longe.Id))
                    {
                        if (cursor.ObtenhaString("posicaoocular").Equals(EPosicaoOcular.Direito.Id))
                        {
                            receita.Longe.OlhoDireito.Codigo = cursor.ObtenhaLongo("codigo");
                            // The eye object is replaced with the one MapeadorDefinicaoOcular
                            // builds from the same row. Posicao is then set from the branch taken
                            // rather than read from the column.
                            receita.Longe.OlhoDireito = MapeadorDefinicaoOcular.ObtemObjetoNegocio(cursor);
                            receita.Longe.OlhoDireito.Posicao = EPosicaoOcular.Direito;
                            // The distance Posicao is set as well, because the insert, update and
                            // existence check all read it from receita.Longe.Posicao.
                            receita.Longe.Posicao = EDefinicaoOcular.Longe;
                        }
                        else
                        {
                            receita.Longe.OlhoEsquerdo.Codigo = cursor.ObtenhaLongo("codigo");
                            receita.Longe.OlhoEsquerdo = MapeadorDefinicaoOcular.ObtemObjetoNegocio(cursor);
                            receita.Longe.OlhoEsquerdo.Posicao = EPosicaoOcular.Esquerdo;
                            receita.Longe.Posicao = EDefinicaoOcular.Longe;
                        }
                    }
                    else
                    {
                        if (cursor.ObtenhaString("posicaoocular").Equals(EPosicaoOcular.Direito.Id))
                        {
                            receita.Perto.OlhoDireito.Codigo = cursor.ObtenhaLongo("codigo");
                            receita.Perto.OlhoDireito = MapeadorDefinicaoOcular.ObtemObjetoNegocio(cursor);
                            receita.Perto.OlhoDireito.Posicao = EPosicaoOcular.Direito;
                            receita.Perto.Posicao = EDefinicaoOcular.Perto;
                        }
                        else
                        {
                            receita.Perto.OlhoEsquerdo.Codigo = cursor.ObtenhaLongo("codigo");
                            receita.Perto.OlhoEsquerdo = MapeadorDefinicaoOcular.ObtemObjetoNegocio(cursor);
                            receita.Perto.OlhoEsquerdo.Posicao = EPosicaoOcular.Esquerdo;
                            receita.Perto.Posicao = EDefinicaoOcular.Perto;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the acuity rows for the prescription and returns true when at least one exists.
        /// The alias count is the name ObtenhaLongo reads.
        /// </summary>
        private bool ExisteAcuidadeVisual(IPrescricao receita)
        {
            string sql = "SELECT COUNT(codigo) AS count FROM acuidadevisual WHERE codigoreceita = " + receita.Codigo;

            using (ICursor cursor = this.ObtenhaComando(sql).ObtenhaCursor())
            {
                if (cursor.Proximo())
                    return cursor.ObtenhaLongo("count") > 0;
            }
            return false;
        }

        /// <summary>
        /// Counts detail rows for the prescription that have the same distance and eye descriptions
        /// the insert writes, so a row saved by one of the SalvarPrescricao methods is found again
        /// here.
        /// </summary>
        private bool ExisteDetalheReceita(IPrescricao receita, IDistanciaPrescricao distancia, IDefinicaoOcular olho)
        {
            string sql = "SELECT COUNT(codigo) AS count FROM detalhereceita WHERE codigoreceita = " + receita.Codigo +
                         " AND definicaoocular = '" + this.ObtenhaTextoToBD(distancia.Posicao.Descricao) +
                         "' AND posicaoocular = '" + this.ObtenhaTextoToBD(olho.Posicao.Descricao) + "'";

            using (ICursor cursor = this.ObtenhaComando(sql).ObtenhaCursor())
            {
                if (cursor.Proximo())
                    return cursor.ObtenhaLongo("count") > 0;
            }
            return false;
        }

        /// <summary>
        /// Formats a date for SQL. Null or DateTime.MinValue becomes the word NULL; any other value
        /// becomes a quoted yyyy-MM-dd literal, and the time of day is dropped.
        /// </summary>
        private string ObtenhaDataToBD(DateTime? data)
        {
            if (!data.HasValue || data.Equals(DateTime.MinValue))
                return "NULL";

            return "'" + data.Value.ToString("yyyy-MM-dd") + "'";
        }

        /// <summary>
        /// Turns DateTime.MinValue from the cursor into null, the reverse of ObtenhaDataToBD, so a
        /// minimum date comes back as a missing date.
        /// </summary>
        private DateTime? ObtenhaDataFromBD(DateTime data)
        {
           if (data.Equals(DateTime.MinValue))
                return null;

            return data;
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal. Null becomes an empty string, so a
        /// missing field is stored as empty text rather than NULL. Each single quote is doubled, so
        /// it's becomes it''s.
        /// </summary>
        private string ObtenhaTextoToBD(object valor)
        {
            if (valor == null)
                return string.Empty;

            return valor.ToString().Replace("'", "''");
        }
    }
}
