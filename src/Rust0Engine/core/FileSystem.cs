/*
 * Stores text files as arrays of lines in the application's isolated storage; each call opens the
 * user store and disposes it before returning, so no handle outlives a call.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace Rust0Engine.core
{
	/**
	* Text files of lines in the application's isolated storage.
	*/
	public static class FileSystem
	{
		public static bool FileExists(string name)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				return store.FileExists(name);
			}
		}

		/**
		* The lines of the file; none when it is missing.
		*/
		public static string[] ReadFile(string name)
		{
			List<string> lines = new List<string>();
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				if (store.FileExists(name))
				{
					using (StreamReader reader = new StreamReader(store.OpenFile(name, FileMode.Open, FileAccess.Read)))
					{
						string line;
						// ReadLine gives null at the end of the stream; a missing or empty file
						// yields an empty array.
						while ((line = reader.ReadLine()) != null)
							lines.Add(line);
					}
				}
			}
			return lines.ToArray();
		}

		/// <summary>
		/// mode sets what becomes of an existing file: Create replaces it, Append adds the new
		/// lines after its end.
		/// </summary>
		public static void WriteFile(string name, string[] lines, FileMode mode)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			using (StreamWriter writer = new StreamWriter(store.OpenFile(name, mode, FileAccess.Write)))
			{
				foreach (string line in lines)
					writer.WriteLine(line);
			}
		}
	}
}
