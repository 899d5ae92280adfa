namespace FolderTreeModelsLib.Interfaces
{
	/// <summary>
	/// Root node of a tree; its children are the drives.
	/// </summary>
	public interface IComputerItemModel : IItemModel
	{
	}
}
