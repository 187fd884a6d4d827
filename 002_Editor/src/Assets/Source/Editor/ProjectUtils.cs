using UnityEngine;
using UnityEditor;
using System.IO;

namespace PelreLia
{
	/// <summary>
	/// Asset path helpers. Paths are project-relative, under "Assets", with '/' separators.
	/// </summary>
	internal sealed class ProjectUtils
	{
		private static char[] pathSeparator = new char[] { '/' };

		/// <summary>
		/// Creates each missing folder level in turn. For example, "Textures/UI" creates
		/// "Assets/Textures", then "Assets/Textures/UI".
		/// </summary>
		public static void CreateFolder (string path)
		{
			// Get project relative path.
			path = GetProjectRelativePath (path);

			if (!path.EndsWith ("/"))
				path += "/";

			string[] folders = path.Split (new char[] { '/' });
			if (folders.Length < 2)
				return;

			string parentFolder = folders[0];

			for (int i = 1; i < folders.Length; ++i)
			{
				// Empty segments come from the appended trailing slash or from doubled slashes.
				if (folders[i] == "")
					continue;

				string fullPath = parentFolder + "/" + folders[i];

				if (!FolderExists (fullPath))
					AssetDatabase.CreateFolder (parentFolder, folders[i]);

				parentFolder = fullPath;
			}
			
			// Refresh project.
			AssetDatabase.Refresh ();
		}

		/// <summary>
		/// Get project relative path.
		/// </summary>
		public static string GetProjectRelativePath (string path)
		{
			// Is not project relative path.
			if (!path.StartsWith ("Assets/"))
				path = "Assets/" + path.TrimStart (pathSeparator);

			// For example, "/Textures/a.png" becomes "Assets/Textures/a.png".
			return path;
		}

		/// <summary>
		/// Copies a file, or a folder recursively, replacing existing target files. Does nothing
		/// when the source does not exist. A folder is copied under the target with its own name:
		/// "A" into "B" yields "B/A/...".
		/// </summary>
		public static void CopyAsset (string sourcePath, string targetPath)
		{
			sourcePath = GetProjectRelativePath (sourcePath);
			if (!AssetExists (sourcePath))
				return;

			targetPath = GetProjectRelativePath (targetPath);

			string assetName = GetAssetName (sourcePath, true);

			// Source path is a folder.
			if (FolderExists (sourcePath))
			{
				// Append separator to make this path as folder name.
				if (!targetPath.EndsWith ("/"))
					targetPath += "/";

				// Create destination folder if it is not exists.
				if (!FolderExists (targetPath))
					CreateFolder (targetPath);

				// Copy files to destination folder.
				// Filter out meta file.
				string[] filePaths = Directory.GetFiles (sourcePath, "*", SearchOption.TopDirectoryOnly);
				for (int i = 0; i < filePaths.Length; ++i)
				{
					FileAttributes attributes = File.GetAttributes (filePaths[i]);
					if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
						continue;

					if (System.IO.Path.GetExtension (filePaths[i]) == ".meta")
						continue;

					// For example, source "Assets/A" and file "Assets/A/x.png" with target
					// "Assets/B/" give "Assets/B/A/x.png".
					string newPath = targetPath + assetName + filePaths[i].Substring (sourcePath.Length);
					CopyAsset (filePaths[i], newPath);
				}
				
				// Call self recursive for sub folders.
				string[] folderPaths = Directory.GetDirectories (sourcePath, "*", SearchOption.TopDirectoryOnly);
				for (int i = 0; i < folderPaths.Length; ++i)
				{
					FileAttributes attributes = File.GetAttributes (folderPaths[i]);
					bool hidden = (attributes & FileAttributes.Hidden) == FileAttributes.Hidden;

					// Is not hidden folder.
					if (!hidden)
					{
						// The recursive call appends the subfolder's own name, so this passes only
						// the copied folder's path.
						string newPath = targetPath + assetName;
						CopyAsset (folderPaths[i], newPath);
					}
				}
			}

			// Source path is a file.
			else
			{
				// Destination path is folder, append asset to destination path.
				if (FolderExists (targetPath))
				{
					if (!targetPath.EndsWith ("/"))
						targetPath += "/";

					targetPath += assetName;
				}

				// Destination path is folder but not exists, create it first.
				// Add asset name to destination path.
				else if (targetPath.EndsWith ("/"))
				{
					CreateFolder (targetPath);
					targetPath += assetName;
				}

				// Create folder of target path if not exists.
				string parent = System.IO.Path.GetDirectoryName (targetPath).Replace ('\\', '/');
				// GetDirectoryName can return backslashes, which are turned back into '/' before
				// the folder is created.
				CreateFolder (parent);
				
				// Delete asset at target path if exists.
				if (AssetExists (targetPath))
				{
					// The existing target is removed first so the copy replaces it.
					AssetDatabase.DeleteAsset (targetPath);
					AssetDatabase.Refresh ();
				}
				
				// Copy asset to destination path.
				AssetDatabase.CopyAsset (sourcePath, targetPath);
			}
			
			// Refresh project.
			AssetDatabase.Refresh ();
		}

		/// <summary>
		/// Checks the file system with the path as given. In the editor, relative paths resolve
		/// against the project folder.
		/// </summary>
		public static bool AssetExists (string assetPath)
		{
			return
				File.Exists (assetPath) ||
				Directory.Exists (assetPath);
		}

		public static bool FolderExists (string assetPath)
		{
			return Directory.Exists (assetPath);
		}
		
		/// <summary>
		/// For a folder this returns the last segment, for example "A" for "Assets/A". Either
		/// separator is accepted.
		/// </summary>
		public static string GetAssetName (string assetPath, bool withExtension = false)
		{
			bool isFolder = FolderExists (assetPath);
			if (isFolder)
			{
				string dirName = System.IO.Path.GetDirectoryName (assetPath + "/");
				string[] splitedPath = dirName.Split (new char[]{'/', '\\'});
				return splitedPath[splitedPath.Length - 1];
			}

			else if (withExtension)
				return System.IO.Path.GetFileName (assetPath);

			else return System.IO.Path.GetFileNameWithoutExtension (assetPath);
		}
		
		public static void DeleteAsset (string assetPath)
		{
			if (AssetExists (assetPath))
			{
				AssetDatabase.DeleteAsset (assetPath);
				AssetDatabase.Refresh ();
			}
		}
		
	}
}
