/*
 * Size and count data shared by folder and drive nodes, plus a load state; on this interface the
 * stored values change only through the Set methods.
 */
using FolderTreeViewLib.Enums;

namespace FolderTreeModelsLib.Interfaces
{
	public interface ISpaceItemModel : IPathItem
	{
		#region Read-Only Properties

		uint Files { get; }

		double Size { get; }

		double SubDirSize { get; }

		/// <summary>
		/// SpaceItemModel computes this as Size plus SubDirSize.
		/// </summary>
		double TotalDirSize { get; }

		uint SubDirectoryCount { get; }

		double SubSubDirectoryCount { get; }

		double TotalSubDirectories { get; }

		DataLoadModelState State { get; }

		#endregion Read-Only Properties

		#region Set... / Methods

		void SetFiles(uint newFileCount);

		void SetSize(double newSize);

		void SetSubDirSize(double newSubDirSize);

		void SetSubDirectoryCounts(uint subDirectoryCount, double subSubDirectoryCount);

		void SetState(DataLoadModelState newState);

		#endregion Set... / Methods
	}
}
