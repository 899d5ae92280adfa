/*
 * Shared space data for folder and drive nodes: stored counts and sizes, two totals computed on
 * each read, a load state and a path. Both constructors reset the values through SetDefaultValues,
 * so a new node starts at zero with NoDataLoaded.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using FolderTreeViewLib.Enums;

namespace FolderTreeModelsLib.Models
{
	internal abstract class SpaceItemModel : DDItemModel, ISpaceItemModel
	{
		#region Constructor

		public SpaceItemModel(string name, string path, ItemModelTypes dataType, IItemModel parent = null) : base(parent, dataType, name)
		{
			Path = path;
			SetDefaultValues();
		}

		protected SpaceItemModel()
		{
			SetDefaultValues();
		}

		#endregion Constructor

		#region ISpaceItemModel interface - read-only properties

		public uint Files { get; private set; }

		public double Size { get; private set; }

		public double SubDirSize { get; private set; }

		/// <summary>
		/// Example: Size 100 and SubDirSize 400 give 500.
		/// </summary>
		public double TotalDirSize => Size + SubDirSize;

		public uint SubDirectoryCount { get; private set; }

		public double SubSubDirectoryCount { get; private set; }

		/// <summary>
		/// Sums a uint and a double as double; 3 and 12.0 give 15.0.
		/// </summary>
		public double TotalSubDirectories => SubDirectoryCount + SubSubDirectoryCount;

		public DataLoadModelState State { get; private set; }

		public string Path { get; private set; }

		public void SetPath(string newPath) => Path = newPath;

		public void SetFiles(uint newFileCount) => Files = newFileCount;

		public void SetSize(double newSize) => Size = newSize;

		public void SetState(DataLoadModelState newState) => State = newState;

		public void SetSubDirSize(double newSubDirSize) => SubDirSize = newSubDirSize;

		/// <summary>
		/// The chained line assigns 0 to Files, then to Size and SubSubDirectoryCount as doubles;
		/// Path is left alone.
		/// </summary>
		private void SetDefaultValues()
		{
			SubDirectoryCount = 0;
			SubSubDirectoryCount = Size = Files = 0;
			SubDirSize = 0;
			State = DataLoadModelState.NoDataLoaded;
		}

		public void SetSubDirectoryCounts(uint subDirectoryCount, double subSubDirectoryCount)
		{
			SubDirectoryCount = subDirectoryCount;
			SubSubDirectoryCount = subSubDirectoryCount;
		}

		#endregion ISpaceItemModel interface - read-only properties
	}
}
