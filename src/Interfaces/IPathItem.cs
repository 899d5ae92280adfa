/*
 * A tree node that also carries a path string.
 */
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Interfaces
{
	public interface IPathItem : IItemModel
	{
		#region Read-Only Properties

		string Path { get; }
		#endregion Read-Only Properties
	}
}
