/*
 * Creates tree nodes behind their public interfaces, so the concrete model classes can stay
 * internal; an optional parent and any drive figures go straight to the constructors unchecked.
 */
using FolderTreeModelsLib.Interfaces;
using FolderTreeModelsLib.Models;

namespace FolderTreeModelsLib
{
	public sealed class Factory
	{
		#region Constructor

		/// <summary>
		/// Private, so no instance can be made outside this class.
		/// </summary>
		private Factory() { }

		#endregion Constructor

		#region Public Methods

		public static IComputerItemModel CreateComputerModel() => new ComputerItemModel();

		public static IDriveItemModel CreateDriveModel(string name, string path, double percentFree, double percentUsed, double totalFreeSpace,
														double totalSize, string volumeLabel, IItemModel parent = null) => new DriveItemModel(name, path,
														percentFree, percentUsed, totalFreeSpace, totalSize, volumeLabel, parent);

		public static IFolderItemModel CreateFolderModel(string name, string path, IItemModel parent = null) => new FolderItemModel(name, path, parent);

		#endregion Public Methods
	}
}
