/*
 * Saves and loads a whole tree as XML through DataContractSerializer, always built for
 * ComputerItemModel so the root goes through its ReadXml and WriteXml and children recurse from
 * there. Targets are a string, a file, or an entry inside a zip archive read on a worker thread.
 * Each method opens its own reader or writer and closes it in finally or using blocks.
 */
using FolderTreeModelsLib.Interfaces;
using FolderTreeModelsLib.Models;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace FolderTreeModelsLib.Xml
{
	public class Storage
	{
		#region Public Methods

		/// <summary>
		/// The root must be a ComputerItemModel, the serializer's type, as
		/// Factory.CreateComputerModel returns.
		/// </summary>
		public static string WriteXmlToString(IComputerItemModel rootModel)
		{
			using (var strwriter = new StringWriter())
			{
				XmlWriter writer = null;
				try
				{
					writer = XmlWriter.Create(strwriter, new XmlWriterSettings { Indent = true, IndentChars = "  ", CloseOutput = true });
					var serializer = new DataContractSerializer(typeof(ComputerItemModel));
					serializer.WriteObject(writer, rootModel);
				}
				finally
				{
					// Closing flushes the XmlWriter before the text is read; CloseOutput also
					// closes the StringWriter, whose ToString still works afterwards.
					writer?.Close();
				}

				return strwriter.ToString();
			}
		}

		public static void WriteXmlToFile(string filename, IComputerItemModel rootModel)
		{
			XmlWriter writer = null;
			try
			{
				// FileMode.Create overwrites an existing file; the XmlWriter owns the stream and
				// closes it.
				writer = XmlWriter.Create(new FileStream(filename, FileMode.Create), new XmlWriterSettings { Indent = true, IndentChars = "  ", CloseOutput = true });
				var serializer = new DataContractSerializer(typeof(ComputerItemModel));
				serializer.WriteObject(writer, rootModel);
			}
			finally
			{
				writer?.Close();
			}
		}

		public static IComputerItemModel ReadXmlFromFile<T>(string filename)
		{
			XmlReader reader = null;
			try
			{
				reader = XmlReader.Create(filename, new XmlReaderSettings { CloseInput = true });
				var serializer = new DataContractSerializer(typeof(ComputerItemModel));
				// The cast holds because the serializer is built for ComputerItemModel.
				return (IComputerItemModel)serializer.ReadObject(reader);
			}
			finally
			{
				reader?.Close();
			}
		}

		public static IComputerItemModel ReadXmlFromString<T>(string input)
		{
			using (var strReader = new StringReader(input))
			{
				XmlReader reader = null;
				try
				{
					reader = XmlReader.Create(strReader, new XmlReaderSettings { CloseInput = true });
					var serializer = new DataContractSerializer(typeof(ComputerItemModel));
					return (IComputerItemModel)serializer.ReadObject(reader);
				}
				finally
				{
					reader?.Close();
				}
			}
		}

		public static Task<IComputerItemModel> FromZipXml(string zipFileFullPath, string targetFileName) => Task.Run(()
																		=>	{
																				ZipArchive archive = null;
																				Stream stream = null;
																				try
																				{
																					archive = ZipFile.OpenRead(zipFileFullPath);
																					// Matches the entry's file name case-sensitively,
																					// ignoring folders inside the archive; with no match
																					// FirstOrDefault gives null and Open throws,
																					// faulting the task.
																					stream = archive.Entries.Where(x
																																			=> x.Name.Equals(targetFileName, StringComparison.InvariantCulture))
																																			.FirstOrDefault().Open();
																					using (var reader = new StreamReader(stream, Encoding.UTF8))
																					{
																						using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { CloseInput = true }))
																						{
																							var deserializer = new DataContractSerializer(typeof(ComputerItemModel));
																							return (IComputerItemModel)deserializer.ReadObject(xmlReader);
																						}
																					}
																				}
																				catch (Exception)
																				{
																					throw;
																				}
																				finally
																				{
																					// The archive is disposed last, after the entry
																					// stream, as that stream reads from it.
																					stream?.Dispose();
																					archive?.Dispose();
																				}
																			}
																);
		#endregion Public Methods
	}
}
