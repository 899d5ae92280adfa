/*
 * Contract for every tree node: ID, name, type tag, parent and children, with XML handled through
 * IXmlSerializable. The properties are read-only, so all changes go through the Set and Children
 * methods.
 */
using FolderTreeModelsLib.Enums;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Interfaces
{
	public interface IItemModel : IParent, IXmlSerializable
	{
		#region Read-Only Properties

		long ID { get; }

		string Name { get; }

		ItemModelTypes DataType { get; }

		IList<IItemModel> Children { get; }

		#endregion Read-Only Properties

		#region Set... / Methods

		void SetId(long id);

		void SetName(string name);

		void ChildrenAdd(IItemModel child);

		void ChildrenAdd(IEnumerable<IItemModel> children);

		void ChildrenClear();

		IItemModel FindChildByName(string name);

		void SetParent(IItemModel parent);

		#endregion Set... / Methods
	}
}
