/*
 * Read-only drive figures added to space data; DriveItemModel gets them from its constructor or
 * XML.
 */
using System.Xml.Serialization;

namespace FolderTreeModelsLib.Interfaces
{
	public interface IDriveItemModel : ISpaceItemModel
	{
		#region Read-Only Properties

		double PercentFree { get; }

		double PercentUsed { get; }

		double TotalFreeSpace { get; }

		double TotalSize { get; }

		string VolumeLabel { get; }

		#endregion Read-Only Properties
	}
}
