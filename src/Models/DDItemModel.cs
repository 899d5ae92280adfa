/*
 * Base for every tree node: ID, name, type tag and parent sit behind protected setters and Set
 * methods, and children live in a map keyed by name. Its ReadXml and WriteXml throw
 * NotSupportedException; the three node classes replace them with their own explicit
 * implementations.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Models
{
	internal abstract class DDItemModel : IItemModel
	{
		#region Attributes

		/// <summary>
		/// Keys are each child's Name when added; a later SetName on the child does not rekey it.
		/// </summary>
		private readonly Dictionary<string, IItemModel> _Children;

		#endregion Attributes

		#region Constructor(s)

		public DDItemModel(IItemModel parent, ItemModelTypes ddType, string name) : this()
		{
			Parent = parent;
			DataType = ddType;
			Name = name;
		}

		protected DDItemModel()
		{
			_Children = new Dictionary<string, IItemModel>();
			Parent = null;
			DataType = ItemModelTypes.Unknown;
		}

		#endregion Constructor(s)

		#region IItemModel interface - read-only properties

		public long ID { get; protected set; }

		public IItemModel Parent { get; protected set; }

		/// <summary>
		/// A new list on each call, so editing it leaves the node unchanged; order follows
		/// dictionary enumeration.
		/// </summary>
		public IList<IItemModel> Children => _Children.Values.ToList();

		public virtual string Name { get; protected set; }

		public ItemModelTypes DataType { get; protected set; }
		#endregion IItemModel interface - read-only properties

		#region IItemModel interface - read/write methods

		public void SetId(long id) => ID = id;

		public void SetName(string name) => Name = name;

		/// <summary>
		/// Dictionary.Add throws on a null name or one a sibling already uses.
		/// </summary>
		public void ChildrenAdd(IItemModel child) => _Children.Add(child.Name, child);

		public void ChildrenAdd(IEnumerable<IItemModel> children)
		{
			if (children == null)
				return;

			foreach (IItemModel child in children)
			{
				ChildrenAdd(child);
			}
		}

		public void ChildrenRemove(string childName) => _Children.Remove(childName);

		public void ChildrenClear() => _Children.Clear();

		/// <summary>
		/// Matches the current Name, which a rename can make differ from the key; SingleOrDefault
		/// throws if two children match.
		/// </summary>
		public IItemModel FindChildByName(string name) => Children.SingleOrDefault(item => name == item.Name);

		public void SetParent(IItemModel parent) => Parent = parent;

		#endregion IItemModel interface - read/write methods

		#region ISerializable - ContractSerialize

		XmlSchema IXmlSerializable.GetSchema() => null;

		void IXmlSerializable.ReadXml(XmlReader reader) => throw new System.NotSupportedException();

		void IXmlSerializable.WriteXml(XmlWriter writer) => throw new System.NotSupportedException();

		#endregion ISerializable - ContractSerialize
	}
}
