/*
 * Load state of a folder or drive node, stored by name in XML.
 */
namespace FolderTreeViewLib.Enums
{
	public enum DataLoadModelState
	{
		NoDataLoaded = 0,
		LokalSize = 1,
		TotalSize = 3
	}
}
