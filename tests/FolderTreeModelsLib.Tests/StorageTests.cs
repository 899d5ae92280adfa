/*
 * Builds trees through Factory and checks name lookup, derived totals and Storage round trips
 * through a string, a temporary file and a zip entry. BuildTree and AssertLoaded share one set of
 * expected values, so changing a figure in one means changing it in the other. Temporary files get
 * random names and are deleted in finally blocks even when an assertion fails.
 */
using FolderTreeModelsLib.Enums;
using FolderTreeModelsLib.Interfaces;
using FolderTreeModelsLib.Xml;
using FolderTreeViewLib.Enums;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Xunit;

namespace FolderTreeModelsLib.Tests
{
	/// <summary>
	/// Builds trees through Factory and saves and loads them through Storage, as a caller does.
	/// </summary>
	public class StorageTests
	{
		#region Helpers

		/// <summary>
		/// A root with drives C: and D:, folder Users under C: and folder Bob under Users.
		/// </summary>
		private static IComputerItemModel BuildTree()
		{
			var root = Factory.CreateComputerModel();
			var drive = Factory.CreateDriveModel("C:", "C:/", 40.5, 59.5, 2e11, 5e11, "System", root);
			drive.SetId(1);
			drive.SetFiles(3);
			drive.SetSize(100);
			drive.SetState(DataLoadModelState.LokalSize);
			root.ChildrenAdd(drive);
			root.ChildrenAdd(Factory.CreateDriveModel("D:", "D:/", 90, 10, 9e11, 1e12, "Data", root));

			var users = Factory.CreateFolderModel("Users", "C:/Users", drive);
			// 5000000000 is above the int range, so the round trip proves IDs are kept as 64-bit
			// values.
			users.SetId(5000000000L);
			users.SetFiles(12);
			// Fractional sizes and percentages here and on the drive check that loading does not
			// round doubles.
			users.SetSize(4096.5);
			users.SetSubDirSize(81920);
			users.SetSubDirectoryCounts(1, 27);
			users.SetState(DataLoadModelState.TotalSize);
			drive.ChildrenAdd(users);
			// Bob keeps default figures, so after loading only its parent link is checked.
			users.ChildrenAdd(Factory.CreateFolderModel("Bob", "C:/Users/Bob", users));
			return root;
		}

		/// <summary>
		/// Checks the fields and parents of a tree loaded from BuildTree's XML.
		/// </summary>
		private static void AssertLoaded(IComputerItemModel root)
		{
			var drive = (IDriveItemModel)root.FindChildByName("C:");
			Assert.Null(root.Parent);
			Assert.Equal(2, root.Children.Count);
			Assert.Same(root, drive.Parent);
			Assert.Equal(("C:/", 40.5, 59.5, 2e11, 5e11, "System"), (drive.Path, drive.PercentFree, drive.PercentUsed, drive.TotalFreeSpace, drive.TotalSize, drive.VolumeLabel));
			Assert.Equal((1L, 3u, 100d, DataLoadModelState.LokalSize), (drive.ID, drive.Files, drive.Size, drive.State));

			var users = (IFolderItemModel)drive.FindChildByName("Users");
			Assert.Same(drive, users.Parent);
			Assert.Equal((5000000000L, "C:/Users", 12u, 4096.5, 81920d), (users.ID, users.Path, users.Files, users.Size, users.SubDirSize));
			Assert.Equal((1u, 27d, DataLoadModelState.TotalSize), (users.SubDirectoryCount, users.SubSubDirectoryCount, users.State));
			Assert.Same(users, users.FindChildByName("Bob").Parent);
		}

		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so tests running in parallel do not
		/// share a file.
		/// </summary>
		private static string TempPath(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);

		#endregion Helpers

		#region Building

		[Fact]
		public void Tree_IsBuiltThroughFactory_AndKeysChildrenByName()
		{
			var root = BuildTree();
			var drive = root.FindChildByName("C:");

			Assert.Equal(ItemModelTypes.Computer, root.DataType);
			Assert.Equal(ItemModelTypes.Drive, drive.DataType);
			Assert.Equal(ItemModelTypes.Directory, drive.FindChildByName("Users").DataType);
			Assert.Equal("Bob", drive.FindChildByName("Users").FindChildByName("Bob").Name);
			Assert.Null(root.FindChildByName("E:"));
			// The root already has a child named D:, so adding any node with that name must throw,
			// even a folder created without a parent.
			Assert.ThrowsAny<ArgumentException>(() => root.ChildrenAdd(Factory.CreateFolderModel("D:", "D:/")));

			root.ChildrenClear();
			Assert.Empty(root.Children);
		}

		[Fact]
		public void SpaceFigures_GiveDerivedTotals()
		{
			var folder = Factory.CreateFolderModel("Users", "C:/Users");
			folder.SetSize(100);
			folder.SetSubDirSize(400);
			folder.SetSubDirectoryCounts(3, 12);

			// 100 own bytes plus 400 in subfolders give 500, and 3 direct plus 12 deeper
			// subdirectories give 15.
			Assert.Equal(500, folder.TotalDirSize);
			Assert.Equal(15, folder.TotalSubDirectories);
		}

		#endregion Building

		#region Saving and loading

		[Fact]
		public void XmlString_RoundTripKeepsTheTree()
		{
			var xml = Storage.WriteXmlToString(BuildTree());
			var loaded = Storage.ReadXmlFromString<IComputerItemModel>(xml);

			AssertLoaded(loaded);
			// Writing the loaded tree again must give identical text, so loading keeps child order
			// and every written field.
			Assert.Equal(xml, Storage.WriteXmlToString(loaded));
		}

		[Fact]
		public void XmlFile_RoundTripKeepsTheTree()
		{
			var file = TempPath(".xml");
			try
			{
				Storage.WriteXmlToFile(file, BuildTree());
				AssertLoaded(Storage.ReadXmlFromFile<IComputerItemModel>(file));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public async Task ZipEntry_LoadsTheTree_AndAMissingEntryFails_AndTheArchiveIsReleased()
		{
			var zip = TempPath(".zip");
			try
			{
				// The using blocks dispose the writer and then the archive, which completes the
				// zip before it is read.
				using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
				using (var writer = new StreamWriter(archive.CreateEntry("trees/tree.xml").Open()))
				{
					writer.Write(Storage.WriteXmlToString(BuildTree()));
				}

				// The entry was stored as trees/tree.xml, so asking for the bare name expects
				// entries to be matched by file name, not full path.
				AssertLoaded(await Storage.FromZipXml(zip, "tree.xml"));
				await Assert.ThrowsAnyAsync<Exception>(() => Storage.FromZipXml(zip, "other.xml"));
				// FileShare.None fails while any handle is open, so this checks that both the
				// successful and the failed load released the archive.
				File.Open(zip, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
			}
			finally
			{
				File.Delete(zip);
			}
		}

		[Fact]
		public void Loading_FailsOnBadItems()
		{
			// A minimal folder that loads, which each failing case below changes in a single way.
			const string folder = "<Folder name=\"a\" state=\"TotalSize\"><Items /></Folder>";
			Func<string, IComputerItemModel> load = items => Storage.ReadXmlFromString<IComputerItemModel>("<Computer id=\"1\" name=\"\"><Items>" + items + "</Items></Computer>");

			// An element name that is not a known item type must give NotSupportedException
			// specifically.
			Assert.Throws<NotSupportedException>(() => load("<Share name=\"a\" />"));
			// The same folder without its state attribute must fail, so state is required.
			Assert.ThrowsAny<Exception>(() => load("<Folder name=\"a\"><Items /></Folder>"));
			// Two siblings named "a" must be rejected on load, just as ChildrenAdd rejects a
			// duplicate name.
			Assert.ThrowsAny<ArgumentException>(() => load(folder + folder));
			// The unchanged folder loads under a root with an empty name, so the failures above
			// come from the changes and not from the wrapper.
			Assert.Equal("a", load(folder).Children[0].Name);
		}

		#endregion Saving and loading
	}
}
