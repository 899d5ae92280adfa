namespace FolderTreeModelsLib.Interfaces
{
}
