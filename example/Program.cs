/*
 * Chooses where the tree comes from by argument count. With no arguments it builds a fixed tree,
 * with one it reads an XML file, and with two or more it loads an XML entry from a zip archive,
 * ignoring any extra arguments. The root is written back out as XML on standard output. Any
 * exception is printed to standard error, and the exit code becomes 1 instead of 0.
 */
using FolderTreeModelsLib;
using FolderTreeModelsLib.Interfaces;
using FolderTreeModelsLib.Xml;
using FolderTreeViewLib.Enums;
using System;

namespace FolderTreeExample
{
	/// <summary>
	/// Prints a small tree built through Factory, or a tree loaded from an XML file or a zip entry.
	/// </summary>
	internal static class Program
	{
		#region Main

		private static int Main(string[] args)
		{
			try
			{
				IComputerItemModel root;
				if (args.Length == 0)
				{
					root = BuildTree();
				}
				else if (args.Length == 1)
				{
					root = Storage.ReadXmlFromFile<IComputerItemModel>(args[0]);
				}
				else
				{
					// GetAwaiter().GetResult() blocks the synchronous Main and rethrows the
					// original exception, not an AggregateException, so the catch prints the real
					// error.
					root = Storage.FromZipXml(args[0], args[1]).GetAwaiter().GetResult();
				}

				Console.WriteLine(Storage.WriteXmlToString(root));
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				return 1;
			}
		}

		#endregion Main

		#region Private Methods

		private static IComputerItemModel BuildTree()
		{
			var root = Factory.CreateComputerModel();
			var drive = Factory.CreateDriveModel("C:", @"C:\", 40, 60, 200000, 500000, "System", root);
			drive.SetId(1);
			drive.SetState(DataLoadModelState.LokalSize);
			root.ChildrenAdd(drive);

			var folder = Factory.CreateFolderModel("Users", @"C:\Users", drive);
			folder.SetId(2);
			folder.SetFiles(12);
			folder.SetSize(4096);
			folder.SetSubDirSize(81920);
			folder.SetSubDirectoryCounts(3, 27);
			folder.SetState(DataLoadModelState.TotalSize);
			drive.ChildrenAdd(folder);

			return root;
		}

		#endregion Private Methods
	}
}
