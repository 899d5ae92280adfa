/*
 * A folder node: SpaceItemModel data with no extra fields, serialized as a Folder element whose
 * attributes hold the space values and whose Items element holds child nodes. It follows the same
 * XML steps as the drive node, delegating children to ComputerItemModel's ReadItemsCollection and
 * SerializeItem.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Models
{
	[XmlRoot("Folder")]
	internal class FolderItemModel : SpaceItemModel, IFolderItemModel
	{
		#region Constructor(s)

		/// <summary>
		/// The type tag is fixed to Directory, which GetXmlName maps to the Folder element.
		/// </summary>
		public FolderItemModel(string name, string path, IItemModel parent = null) : base(name, path, ItemModelTypes.Directory, parent)
		{ }

		/// <summary>
		/// Empty folder with no parent, the starting point for ReadXml.
		/// </summary>
		protected FolderItemModel() : base(string.Empty, string.Empty, ItemModelTypes.Directory, null)
		{ }

		#endregion Constructor(s)

		#region ISerializable - ContractSerialize
		/// <summary>
		/// Attributes come first, before ReadStartElement moves on; an absent or bad number becomes
		/// 0, since each TryParse writes 0 on failure.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			try
			{
				long attr = 0;
				long.TryParse(reader.GetAttribute("id"), out attr);
				SetId(attr);
				Name = reader.GetAttribute("name");

				uint u = 0;
				uint.TryParse(reader.GetAttribute("files"), out u);
				SetFiles(u);
				SetPath(reader.GetAttribute("path"));

				double dAttr = 0;
				double.TryParse(reader.GetAttribute("size"), out dAttr);
				SetSize(dAttr);
				// A missing or unrecognized state name makes Enum.Parse throw, ending the read.
				SetState((FolderTreeViewLib.Enums.DataLoadModelState)Enum.Parse(typeof(FolderTreeViewLib.Enums.DataLoadModelState), reader.GetAttribute("state")));
				uint.TryParse(reader.GetAttribute("subdirectorycount"), out u);
				double.TryParse(reader.GetAttribute("subsubdirectorycount"), out dAttr);
				SetSubDirectoryCounts(u, dAttr);
				double.TryParse(reader.GetAttribute("subdirsize"), out dAttr);
				SetSubDirSize(dAttr);

				reader.ReadStartElement();
				reader.MoveToContent();
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}

				// If the next node is already an end tag, there is no Items element to read.
				if (reader.NodeType != XmlNodeType.EndElement)
				{
					ComputerItemModel.ReadItemsCollection(reader, this);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			try
			{
				writer.WriteAttributeString("id", ID.ToString());
				writer.WriteAttributeString("name", Name);

				writer.WriteAttributeString("files", Files.ToString());
				writer.WriteAttributeString("path", Path);
				writer.WriteAttributeString("size", Size.ToString());

				writer.WriteAttributeString("state", State.ToString());
				writer.WriteAttributeString("subdirectorycount", SubDirectoryCount.ToString());
				writer.WriteAttributeString("subdirsize", SubDirSize.ToString());

				writer.WriteAttributeString("subsubdirectorycount", SubSubDirectoryCount.ToString());
				// These two are computed from other values and are not read back.
				writer.WriteAttributeString("totaldirsize", TotalDirSize.ToString());
				writer.WriteAttributeString("totalsubdirectories", TotalSubDirectories.ToString());

				writer.WriteStartElement("Items");
				foreach (var item in Children)
				{
					ComputerItemModel.SerializeItem(writer, item);
				}
				writer.WriteEndElement();
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion ISerializable - ContractSerialize
	}
}
