using System;
using System.IO;

namespace BriveBex.IO
{
	/// <summary>
	/// Provides data for the directory events: <see cref="FileSystemWatcher.Changed"/>, <see cref="FileSystemWatcher.Created"/> and <see cref="FileSystemWatcher.Deleted"/>.
	/// </summary>
	public class FileSystemEventArgs
	{
		private string directory;
		private string name;
		/// <summary>
		/// Internal rather than private so code in this assembly can change the kind after
		/// construction; ChangeType only reads it.
		/// </summary>
		internal WatcherChangeTypes changeType;

        public FileSystemEventArgs(WatcherChangeTypes changeType, string directory, string name)
        {
            this.directory = string.Empty;
            this.name = string.Empty;
            this.changeType = WatcherChangeTypes.All;
            // A backslash is added only when missing, so "\Temp" and "\Temp\" both give
            // "\Temp\a.txt" for name "a.txt". A null directory throws here.
            if (!directory.EndsWith(@"\"))
                directory += @"\";
            // The directory field keeps the joined full path, not the folder alone; FullPath
            // returns it and Name keeps the bare name.
            this.directory = directory + name;
            this.changeType = changeType;
			this.name = name;		
        }

		/// <summary>
		/// Gets the way the watched directory have changed.
		/// </summary>
		/// <value><see cref="ChangeType"/>.</value>
		public WatcherChangeTypes ChangeType { get { return this.changeType; } }
		/// <summary>
		/// Gets the full path of the directory where are the changes.
		/// </summary>
		/// <value>Return the full path of the modified directory.</value>
		public string FullPath { get { return directory; } }
		/// <summary>
		/// Gets the name of the directory where are the changes.
		/// </summary>
		/// <value>Return the name of the directory that was modified.</value>
		public string Name { get { return name; } }
	}

	/// <summary>
	/// Provides data for the directory event <see cref="FileSystemWatcher.Renamed"/>.
	/// </summary>
	public class RenamedEventArgs : FileSystemEventArgs
	{
		string oldName;
		string oldDirectory;

		internal RenamedEventArgs(WatcherChangeTypes changeType, string directory, string name, string oldName)
			: base(changeType, directory, name)
		{
			// The old path is joined as the base joins the new one, in the same directory.
			this.oldDirectory = (directory.EndsWith(@"\") ? directory : directory + @"\") + oldName;
			this.oldName = oldName;
		}

		/// <summary>
		/// Gets the old path of the watched directory that was changed.
		/// </summary>
		/// <value>Return the old path where the directory was.</value>
		public string OldFullPath { get { return oldDirectory; } }
		/// <summary>
		/// Gets the old name of the watched directory that was changed.
		/// </summary>
		/// <value>Return the old name of the directory.</value>
		public string OldName { get { return oldName; } }
	}
}
