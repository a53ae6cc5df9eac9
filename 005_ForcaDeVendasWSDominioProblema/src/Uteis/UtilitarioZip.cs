/*
 * Saves an XmlDocument to disk and, in CompactarSalvar, zips it. CompactarSalvar builds a folder
 * named after the authentication key under the temp directory, checks through GarantaDentroDe that
 * each built path stays inside it, replaces any earlier .xml and .zip, then zips the xml, which is
 * left beside the archive. CompactarSalvarWithPath only saves the xml into a folder the caller
 * gives.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.Compression;

namespace ForcaDeVendasWS.DominioProblema.Uteis
{
	public static class UtilitarioZip
	{
		public static void CompactarSalvar(string nome, XmlDocument doc, string chaveAutenticacao)
		{
			string pastaTemporaria = Path.GetFullPath(Path.GetTempPath());
			// Example: key "abc" gives temp\abc\; a key containing ".." that resolves outside the
			// temp folder throws here before anything is created.
			string pathTotal = GarantaDentroDe(pastaTemporaria, pastaTemporaria + chaveAutenticacao + @"\");
			if (!Directory.Exists(pathTotal))
			{
				Directory.CreateDirectory(pathTotal);
			}
			//Salva o XML no diretorio temporario
			string nomeXML = GarantaDentroDe(pathTotal, Path.Combine(pathTotal, nome + ".xml"));
			// Removing first means the saved file holds only this document.
			RemovaSeExistir(nomeXML);
			doc.Save(nomeXML);
			//Zipa o que foi salvo.
			string nomeArquivoZIP = GarantaDentroDe(pathTotal, Path.Combine(pathTotal, nome + ".zip"));
			// ZipFile.Open in Create mode throws if the file already exists, so any earlier
			// archive is deleted first.
			RemovaSeExistir(nomeArquivoZIP);
			using (var zip = ZipFile.Open(nomeArquivoZIP, ZipArchiveMode.Create))
			{
				// The archive holds a single entry named after the document, at its root.
				zip.CreateEntryFromFile(nomeXML, nome + ".xml");
			}

		}
        public static void CompactarSalvarWithPath(string nome, XmlDocument doc, string pathTotal)
        {
            //Salva o XML no diretorio
            string nomeXML = Path.Combine(pathTotal, nome + ".xml");
            RemovaSeExistir(nomeXML);
            doc.Save(nomeXML);
        }

        private static string GarantaDentroDe(string pastaBase, string caminho)
        {
            string completo = Path.GetFullPath(caminho);
            // Compares the fully resolved path against the base as a case-insensitive prefix; for
            // base C:\Temp\, C:\TEMP\abc\ passes and C:\Other\ throws.
            if (!completo.StartsWith(pastaBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Caminho fora do diretório permitido: " + caminho);
            }
            return completo;
        }

        public static void RemovaSeExistir(string path)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}
	}
}
