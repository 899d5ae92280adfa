/*
 * Root node of a tree, and home of the XML logic shared by all node types. DataContractSerializer
 * calls each node's IXmlSerializable methods: a node writes its attributes, then an Items element
 * with one element per child from SerializeItem. Reading mirrors this: attributes first, then
 * ReadItemsCollection maps each child element name to a class, deserializes it (recursing into its
 * children), sets its parent and adds it to the parent's children.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Models
{
	[XmlRoot("Computer")]
	internal class ComputerItemModel : DDItemModel, IComputerItemModel
	{
		#region Constructor

		public ComputerItemModel() : base(null, ItemModelTypes.Computer, string.Empty) { }

		#endregion Constructor

		#region ISerializable - ContractSerialize
		/// <summary>
		/// Attributes must be read first, since ReadStartElement moves past the start tag; a
		/// missing or non-numeric id yields 0.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			try
			{
				long attr = 0;
				long.TryParse(reader.GetAttribute("id"), out attr);
				SetId(attr);
				Name = reader.GetAttribute("name");

				reader.ReadStartElement();
				reader.MoveToContent();
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}

				// An end tag here means no Items element; otherwise ReadItemsCollection also
				// consumes this element's end tag.
				if (reader.NodeType != XmlNodeType.EndElement)
				{
					ReadItemsCollection(reader, this);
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
				// The serializer has already opened this node's element, so attributes land on it
				// and must precede the Items start tag.
				writer.WriteAttributeString("id", ID.ToString());
				writer.WriteAttributeString("name", Name);


				writer.WriteStartElement("Items");
				foreach (var item in Children)
				{
					SerializeItem(writer, item);
				}
				writer.WriteEndElement();
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion ISerializable - ContractSerialize

		/// <summary>
		/// Picks a serializer by the item's type tag; Unknown throws before anything is written.
		/// </summary>
		internal static void SerializeItem(XmlWriter writer, IItemModel item)
		{
			DataContractSerializer serializer = null;
			switch (item.DataType)
			{
				case ItemModelTypes.Directory:
					serializer = new DataContractSerializer(typeof(FolderItemModel));
					break;
				case ItemModelTypes.Drive:
					serializer = new DataContractSerializer(typeof(DriveItemModel));
					break;
				case ItemModelTypes.Computer:
					serializer = new DataContractSerializer(typeof(ComputerItemModel));
					break;
				default:
					throw new NotImplementedException(item.DataType.ToString());
			}
			serializer.WriteObject(writer, item);
		}

		/// <summary>
		/// Expects the reader at the Items start tag and leaves it past the parent's end tag.
		/// </summary>
		internal static void ReadItemsCollection(XmlReader reader, DDItemModel parent)
		{
			try
			{
				var types = new[] { ItemModelTypes.Directory, ItemModelTypes.Drive, ItemModelTypes.Computer };
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}

				reader.ReadStartElement("Items");
				reader.MoveToContent();
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}
				if (reader.NodeType != XmlNodeType.EndElement)
				{

					while (reader.NodeType != XmlNodeType.EndElement)
					{
						var processed = false;
						foreach (var type in types)
						{
							// The local name selects the class; Folder means Directory.
							if (GetXmlName(type) == reader.LocalName)
							{
								IItemModel item = ReadItem(type, reader);
								// The child is deserialized without a parent, so it is linked
								// here; ChildrenAdd throws on a duplicate sibling name.
								item.SetParent(parent);
								parent.ChildrenAdd(item);
								processed = true;
								break;
							}
						}
						if (!processed)
						{
							throw new NotSupportedException(reader.LocalName);
						}
						while (reader.NodeType == XmlNodeType.Whitespace)
						{
							reader.Read();
						}
					}
					// Runs only when Items had children: for <Items />, ReadStartElement already
					// leaves the reader on the parent's end tag, which is read below.
					reader.ReadEndElement();
				}
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Read();
				}
				reader.ReadEndElement();
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		private static IItemModel ReadItem(ItemModelTypes type, XmlReader reader)
		{
			IItemModel item = null;
			switch (type)
			{
				case ItemModelTypes.Directory:
					var folderDeserializer = new DataContractSerializer(typeof(FolderItemModel));
					item = (FolderItemModel)folderDeserializer.ReadObject(reader);
					break;
				case ItemModelTypes.Drive:
					var driveDeserializer = new DataContractSerializer(typeof(DriveItemModel));
					item = (DriveItemModel)driveDeserializer.ReadObject(reader);
					break;
				case ItemModelTypes.Computer:
					var computerDeserializer = new DataContractSerializer(typeof(ComputerItemModel));
					item = (ComputerItemModel)computerDeserializer.ReadObject(reader);
					break;
				default:
					throw new ArgumentException(type.ToString());
			}

			return item;
		}

		private static string GetXmlName(ItemModelTypes type)
		{
			switch (type)
			{
				case ItemModelTypes.Directory:
					return "Folder";
				case ItemModelTypes.Drive:
					return "Drive";
				case ItemModelTypes.Computer:
					return "Computer";
				default:
					throw new NotImplementedException(type.ToString());
			}
		}
	}
}
