namespace FolderTreeModelsLib.Interfaces
{
	/// <summary>
	/// Folder node with path, file counts, sizes and load state.
	/// </summary>
	public interface IFolderItemModel : ISpaceItemModel
	{
	}
}
