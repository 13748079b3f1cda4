/*
 * Builds bundles by walking the folder at the current directory plus _path instead of reading a
 * manifest. A folder with no subfolders becomes one bundle of its own files. A folder with
 * subfolders becomes one bundle of its whole subtree when it holds a ".bundle" marker file, and is
 * otherwise searched further. In both cases ".meta" files are skipped and an "options.json" file
 * sets the bundle options.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Elravan.Common;
using Elravan.Resources;
using JsonFx.Json;

namespace Elravan.Evtedor.Resources.Local
{
	public class BundleProvider : Elravan.Resources.BundleProvider
	{
		public BundleProvider( string remotePath, StringBuilder content ) : base(remotePath, content)
		{
		}

		public override BundleCollection CreateBundleCollection()
		{
			BundleCollection bundles = new BundleCollection();

			DirectoryInfo directory = new DirectoryInfo(Environment.CurrentDirectory + Path.DirectorySeparatorChar + _path);

			ProcessDirectory(directory, bundles);

			return bundles;
		}

		private void ProcessDirectory( DirectoryInfo directory, BundleCollection bundles )
		{
			DirectoryInfo[] subDirectories = directory.GetDirectories();
			FileInfo[] filesInDirectory = directory.GetFiles();

			if(subDirectories.Length == 0)
			{
				if(filesInDirectory.Length > 0)
				{
					Bundle bundle = new Bundle(directory.FullName.Replace(Environment.CurrentDirectory + Path.DirectorySeparatorChar, string.Empty));
					foreach(FileInfo file in filesInDirectory)
					{
						if(file.Extension == ".meta")
						{
							continue;
						}

						if(file.Name == "options.json")
						{
							bundle.Options = ParseOptions(file);
							continue;
						}

						bundle.AddResourceName(file.Name);
					}
					bundles.Add(bundle);
				}
			}
			else
			{
				// Files directly in a folder that has subfolders but no marker belong to no
				// bundle.
				if(filesInDirectory.Any(f => f.Name == ".bundle"))
				{
					FileInfo[] filesInBundleDirectory = directory.GetFiles("*.*", SearchOption.AllDirectories);

					Bundle bundle = new Bundle(directory.FullName.Replace(Environment.CurrentDirectory + Path.DirectorySeparatorChar, string.Empty));
					foreach(FileInfo file in filesInBundleDirectory)
					{
						if(file.Extension == ".meta")
						{
							continue;
						}

						if(file.Name == "options.json")
						{
							bundle.Options = ParseOptions(file);
							continue;
						}

						if(file.Name == ".bundle")
						{
							continue;
						}

						// Gives the path relative to the bundle folder, such as "icons\a.png",
						// with the leading separator trimmed.
						string path = file.FullName.Replace(directory.FullName, string.Empty).TrimStart('/', '\\');

						bundle.AddResourceName(path);
					}
					bundles.Add(bundle);
					// Subfolders of a marked folder are not searched again, so they cannot form
					// separate bundles.
					return;
				}

				foreach(DirectoryInfo dir in subDirectories)
				{
					ProcessDirectory(dir, bundles);
				}
			}
		}

		private BundleOptions ParseOptions( FileInfo file )
		{
			string text = File.ReadAllText(file.FullName);
			return JsonReader.Deserialize<BundleOptions>(text);
		}
	}
}
