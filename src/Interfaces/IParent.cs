/*
 * Read access to a node's parent, which is null at the root.
 */
namespace FolderTreeModelsLib.Interfaces
{
	public interface IParent
	{
		#region Read-Only Properties

		IItemModel Parent { get; }
		#endregion Read-Only Properties
	}
}
