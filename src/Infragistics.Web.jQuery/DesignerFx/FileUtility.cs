using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Infragistics.Web.UI.DesignerFx
{
	/// <summary>
	/// File related utilities
	/// </summary>
	public class FileUtility
	{

		/// <summary>
		/// Copies directory contents
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		public static void CopyDirectory(string from, string to)
		{
			// Both callbacks are null here, so an existing target is merged into without asking,
			// and read-only target files are cleared and overwritten.
			CopyDirectory(from, to, null, null);
		}
		/// <summary>
		/// Copies directory contents
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="confirmMethod"></param>
		/// <param name="confirmReadOnly"></param>
		public static void CopyDirectory(string from, string to, ConfirmMethod confirmMethod, ConfirmMethod confirmReadOnly)
		{
			// A missing source shows a message box and returns without throwing, so callers cannot
			// tell success from failure.
			if (!Directory.Exists(from))
			{
				System.Windows.Forms.MessageBox.Show(string.Format(SR.GetString("JQ_DirectoryNotExist"), from));
				return;
			}
			// The overwrite confirmation is asked only when the target already exists. Returning
			// false stops the whole copy.
			if (Directory.Exists(to))
			{
				if (confirmMethod != null && !confirmMethod(to))
					return;
			}
			else
				Directory.CreateDirectory(to);

			string[] files = Directory.GetFiles(from);
			foreach (string filePath in files)
			{
				string toFile = Path.GetFileName(filePath);
				// The path is joined with a backslash. A 'to' value ending in a backslash produces
				// a doubled separator.
				string newFilePath = to + @"\" + toFile;
				bool canCopy = true;
				// A read-only target is first cleared after confirmation, because File.Copy with
				// overwrite fails on read-only destination files. A null callback means clear
				// without asking.
				if (File.Exists(newFilePath) && (File.GetAttributes(newFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					if (confirmReadOnly == null || confirmReadOnly(newFilePath))
						RemoveReadOnlyFromFile(newFilePath);
					else
						canCopy = false;
				}
				if (canCopy)
					File.Copy(filePath, newFilePath, true);
			}

			// Copy subdirectories.
			string[] subDirs = Directory.GetDirectories(from);
			foreach (string subDir in subDirs)
			{
				string toDir = Path.GetFileName(subDir);
				// Subfolders are recursed with a null overwrite callback, so only the top-level
				// folder is ever confirmed, while read-only confirmation still applies at every
				// depth.
				Directory.CreateDirectory(to + @"\" + toDir);
				CopyDirectory(subDir, to + @"\" + toDir, null, confirmReadOnly);
			}
		}

		/// <summary>
		/// Removes read-only attribute from directory content
		/// </summary>
		/// <param name="dir"></param>
		public static void RemoveReadOnlyFromDirectory(string dir)
		{
			// Files are handled first and subfolders recursively after; only file attributes are
			// changed, not folder attributes.
			string[] folderFiles = Directory.GetFiles(dir);
			foreach (string file in folderFiles)
				RemoveReadOnlyFromFile(file);

			string[] folders = Directory.GetDirectories(dir);
			foreach (string folder in folders)
				RemoveReadOnlyFromDirectory(folder);
		}

		/// <summary>
		/// Removes read-only attribute from the file
		/// </summary>
		/// <param name="file"></param>
		public static void RemoveReadOnlyFromFile(string file)
		{
			// Any failure, such as a missing file or denied access, is swallowed, so the caller's
			// later delete or copy is where an error surfaces.
			try
			{
				FileInfo info = new FileInfo(file);
				info.Attributes &= ~FileAttributes.ReadOnly;
				info.Attributes &= ~FileAttributes.Archive;
				info.Attributes = FileAttributes.Normal;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// returns path cut to specific length.
		/// has to be at least 3 charagers (au: "c:\..")
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="lengthToDisplay"></param>
		/// <returns></returns>
		public static string GetShortPath(string filePath, int lengthToDisplay)
		{
			// Paths of lengthToDisplay or fewer characters are returned unchanged. Example:
			// "C:\folder\sub\file.txt" (22 chars) with length 15: name "\file.txt" is 9, leaving
			// 6, so the result is "C:\" + "..." + "\file.txt" = "C:\...\file.txt", 15 chars.
			if (filePath.Length > 0 && filePath.Length > lengthToDisplay)
			{
				string name = @"\" + Path.GetFileName(filePath);

				lengthToDisplay -= name.Length;
				// When 3 or fewer characters remain for the folder part, only the backslash and
				// file name are returned, which may still exceed lengthToDisplay.
				if (lengthToDisplay <= 3) return name;
				return filePath.Remove(filePath.Length - name.Length, name.Length).Substring(0, lengthToDisplay - 3) + @"..." + name;
			}

			return filePath;
		}

		/// <summary>
		/// Deletes directory
		/// </summary>
		/// <param name="folderPath"></param>
		public static void DeleteDirectory(string folderPath)
		{
			// Best effort: each file, subfolder and the folder itself is deleted separately and
			// failures are ignored, so anything locked is left in place without an error.
			if (Directory.Exists(folderPath))
			{
				string[] files = Directory.GetFiles(folderPath);
				foreach (string file in files)
					try
					{
						DeleteFile(file);
					}
					catch (Exception)
					{ }

				string[] dirs = Directory.GetDirectories(folderPath);
				foreach (string dir in dirs)
					DeleteDirectory(dir);
				
				try
				{
					Directory.Delete(folderPath);
				}
				catch (Exception)
				{}
			}
		}

		/// <summary>
		/// Deletes folder and its content
		/// </summary>
		/// <param name="folderPath"></param>
		public static void DeleteFolder(string folderPath)
		{
			if (Directory.Exists(folderPath))
			{
				// Read-only flags are cleared first because a recursive Directory.Delete fails on
				// read-only files. Unlike DeleteDirectory, errors here propagate.
				RemoveReadOnlyFromDirectory(folderPath);
				Directory.Delete(folderPath, true);
			}
		}

		/// <summary>
		/// Creates directory
		/// </summary>
		/// <param name="folderPath"></param>
		public static DirectoryInfo CreateDirectory(string folderPath)
		{
			// Returns null when the folder already exists, so a null result does not mean failure.
			if (!Directory.Exists(folderPath))
				return Directory.CreateDirectory(folderPath);
			return null;
		}

		/// <summary>
		/// returns path without folder path
		/// </summary>
		/// <param name="path">path to hit a file</param>
		/// <returns></returns>
		public static string GetFileNameFromPath(string path)
		{
			return Path.GetFileName(path);
		}

		/// <summary>
		/// returns path without a file name
		/// </summary>
		/// <param name="path">path to hit a file</param>
		/// <returns></returns>
		public static string GetDirectoryFromFilePath(string path)
		{
			return Path.GetDirectoryName(path);
		}

		/// <summary>
		/// Deletes file
		/// </summary>
		/// <param name="filePath"></param>
		public static void DeleteFile(string filePath)
		{
			// Clears read-only first so File.Delete does not fail on it. A missing file is a
			// no-op.
			if (File.Exists(filePath))
			{
				RemoveReadOnlyFromFile(filePath);
				File.Delete(filePath);
			}
		}

		/// <summary>
		/// Whether paths are equal
		/// </summary>
		/// <param name="dir1"></param>
		/// <param name="dir2"></param>
		/// <returns></returns>
		public static bool DirectoryPathsEqual(string dir1, string dir2)
		{
			// The comparison ignores case and trailing slashes only. Inner separators are not
			// normalised, so "c:\temp\" equals "C:\Temp" but not "c:/temp". Each path must be
			// non-empty and not made only of slashes, because the loops read the last character.
			dir1 = dir1.ToLower();
			dir2 = dir2.ToLower();

			// remove dir1 ending "\\"
			while (dir1[dir1.Length - 1] == '\\' || dir1[dir1.Length - 1] == '/')
				dir1 = dir1.Remove(dir1.Length - 1, 1);

			// remove dir2 ending "\\"
			while (dir2[dir2.Length - 1] == '\\' || dir2[dir2.Length - 1] == '/')
				dir2 = dir2.Remove(dir2.Length - 1, 1);

			return dir1 == dir2;
		}

		/// <summary>
		/// returns jQuery library files folder path
		/// </summary>
		/// <returns></returns>
		public static string GetFilesPath()
		{
			string path = "";
			string dirKeyName = "";
			
				// Only the CLR4x branch of the registry path is used.
				dirKeyName = "CLR4x";

			Microsoft.Win32.RegistryKey key = 
				Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(
				@"Infragistics\ZenneNor\Net\Full\ASP.NET\" + dirKeyName + @"\Version16.1\JQueryDir");
			// The folder is read from the key's default value. A missing key leaves the path
			// empty, which fails the existence check below.
			if (key != null)
						path = (string)key.GetValue("");

			if (Directory.Exists(path))
				return path;
			// On failure a message box is shown and an empty string is returned instead of
			// throwing.
			System.Windows.Forms.MessageBox.Show(string.Format(SR.GetString("AS_JQueryFilesPathNotExist"), path));
			return "";
		}

	}

}
