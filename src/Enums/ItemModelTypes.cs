/*
 * Node kinds; serialization picks each node's class and element name from it.
 */
namespace FolderTreeModelsLib.Enums
{
	public enum ItemModelTypes
	{
		Unknown = 0,

		Directory = 1,
		Drive = 100,
		Computer = 200
	}
}
