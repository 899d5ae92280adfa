/*
 * A drive node: SpaceItemModel data plus drive figures that only the constructor and ReadXml set.
 * In XML every value is an attribute of the Drive element, followed by an Items element of child
 * nodes. ReadXml restores the attributes and passes child reading to
 * ComputerItemModel.ReadItemsCollection; WriteXml passes each child to
 * ComputerItemModel.SerializeItem.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Models
{
	[XmlRoot("Drive")]
	internal class DriveItemModel : SpaceItemModel, IDriveItemModel
	{
		#region Constructor

		/// <summary>
		/// Stores the figures exactly as passed, without checks.
		/// </summary>
		public DriveItemModel(string name, string path, double percentFree, double percentUsed, double totalFreeSpace, double totalSize, string volumeLabel,
																								IItemModel parent = null) : base(name, path, ItemModelTypes.Drive, parent)
		{
			PercentFree = percentFree;
			PercentUsed = percentUsed;
			TotalFreeSpace = totalFreeSpace;
			TotalSize = totalSize;
			VolumeLabel = volumeLabel;
		}

		/// <summary>
		/// Parameterless constructor producing an empty drive with no parent, which ReadXml then
		/// fills.
		/// </summary>
		protected DriveItemModel() : base(string.Empty, string.Empty, ItemModelTypes.Drive, null)
		{ }

		#endregion Constructor

		#region IDriveItemModel interface - read-only properties

		public double PercentFree { get; private set; }

		public double PercentUsed { get; private set; }

		public double TotalFreeSpace { get; private set; }

		public double TotalSize { get; private set; }

		public string VolumeLabel { get; private set; }

		#endregion IDriveItemModel interface - read-only properties

		#region ISerializable - ContractSerialize
		/// <summary>
		/// Each TryParse writes 0 when its attribute is missing or unparsable, so the reused dAttr
		/// and u never carry a previous value over; with no percentfree attribute, PercentFree
		/// becomes 0.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			try
			{
				long attr = 0;
				long.TryParse(reader.GetAttribute("id"), out attr);
				SetId(attr);
				// Name is null if the attribute is absent, and adding this drive to a parent would
				// then throw.
				Name = reader.GetAttribute("name");

				uint u = 0;
				uint.TryParse(reader.GetAttribute("files"), out u);
				SetFiles(u);
				SetPath(reader.GetAttribute("path"));

				double dAttr = 0;
				double.TryParse(reader.GetAttribute("percentfree"), out dAttr);
				PercentFree = dAttr;
				double.TryParse(reader.GetAttribute("percentused"), out dAttr);
				PercentUsed = dAttr;
				double.TryParse(reader.GetAttribute("size"), out dAttr);
				SetSize(dAttr);
				// Enum.Parse takes the name written by State.ToString; a missing state attribute
				// or unknown name throws.
				SetState((FolderTreeViewLib.Enums.DataLoadModelState)Enum.Parse(typeof(FolderTreeViewLib.Enums.DataLoadModelState), reader.GetAttribute("state")));

				uint.TryParse(reader.GetAttribute("subdirectorycount"), out u);
				double.TryParse(reader.GetAttribute("subsubdirectorycount"), out dAttr);
				SetSubDirectoryCounts(u, dAttr);

				double.TryParse(reader.GetAttribute("subdirsize"), out dAttr);
				SetSubDirSize(dAttr);

				double.TryParse(reader.GetAttribute("totalfreespace"), out dAttr);
				TotalFreeSpace = dAttr;

				double.TryParse(reader.GetAttribute("totalsize"), out dAttr);
				TotalSize = dAttr;

				// Null when the attribute is absent.
				VolumeLabel = reader.GetAttribute("volumelabel");

				// Only now leaves the start tag, after all attributes are read.
				reader.ReadStartElement();
				reader.MoveToContent();
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}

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

		/// <summary>
		/// Numbers are formatted with the current culture, matching the current-culture parsing in
		/// ReadXml.
		/// </summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			try
			{
				writer.WriteAttributeString("id", ID.ToString());
				writer.WriteAttributeString("name", Name);

				writer.WriteAttributeString("files", Files.ToString());
				writer.WriteAttributeString("path", Path);
				writer.WriteAttributeString("percentfree", PercentFree.ToString());

				writer.WriteAttributeString("percentused", PercentUsed.ToString());
				writer.WriteAttributeString("size", Size.ToString());
				writer.WriteAttributeString("state", State.ToString());

				writer.WriteAttributeString("subdirectorycount", SubDirectoryCount.ToString());
				writer.WriteAttributeString("subdirsize", SubDirSize.ToString());
				writer.WriteAttributeString("subsubdirectorycount", SubSubDirectoryCount.ToString());

				// TotalDirSize and TotalSubDirectories are written out but never read back; they
				// follow from the stored parts.
				writer.WriteAttributeString("totaldirsize", TotalDirSize.ToString());
				writer.WriteAttributeString("totalfreespace", TotalFreeSpace.ToString());

				writer.WriteAttributeString("totalsize", TotalSize.ToString());
				writer.WriteAttributeString("totalsubdirectories", TotalSubDirectories.ToString());

				writer.WriteAttributeString("volumelabel", VolumeLabel);

				// Written even with no children, giving an empty Items element that
				// ReadItemsCollection accepts.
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
