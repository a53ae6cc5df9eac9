using System;
using GalraRex.NFSe.Enumeradores;

namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>
    /// The provisional receipt (RPS) of the declaration: its identification, issue date, status and
    /// the RPS it replaces. Nested identifications start as new instances.
    /// </summary>
    public class InfRps
    {
        private string _id;
        private IdentificacaoRps _identificacaoRps = new IdentificacaoRps();
        private DateTime _dataEmissao;
        private EStatusRps _status;
        private IdentificacaoRps _rpsSubstituido = new IdentificacaoRps();

        public string Id { get { return _id; } set { _id = value; } }
        public IdentificacaoRps IdentificacaoRps { get { return _identificacaoRps; } set { _identificacaoRps = value; } }
        public DateTime DataEmissao { get { return _dataEmissao; } set { _dataEmissao = value; } }
        public EStatusRps Status { get { return _status; } set { _status = value; } }
        public IdentificacaoRps RpsSubstituido { get { return _rpsSubstituido; } set { _rpsSubstituido = value; } }
    }
}
