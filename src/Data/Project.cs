/*
 * Keeps a dialogue project as an ordered list of tree items (a root, a Properties entry,
 * directories and flowcharts) and saves or loads it through XML files in the project directory.
 * Saving writes a project file listing the flowchart paths, then each flowchart file and
 * directory, then a state file holding each node's expanded flag. Loading goes the other way:
 * `LoadFromXml` reads the path list and rebuilds the directory and flowchart items.
 * `LoadStateFromXml` must follow it, because it can only restore state for nodes that already
 * exist. Both loaders throw `ArgumentException` when the XML layout or format version does not
 * match.
 */
using System;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DrariTo.WinFormsUI.Flowchart;

namespace DrariTo.DialogueFlowchart.Data
{
	public class Project
	{
		private string name;
		private string directory;

		/// <summary>
		/// Ordered tree items, seeded by the constructor with the root and Properties entries;
		/// saving and loading walk them in list order.
		/// </summary>
		private List<ProjectItem> items;

		#region Events and event handlers

		/// <summary>
		/// Raised by `AddItem` for each item added with `throwEvent` true, including the items
		/// `LoadFromXml` adds.
		/// </summary>
		public event ProjectItemEventHandler ItemAdded;

		#endregion

		public Project(string name, string directory)
		{
			this.name = name;
			this.directory = directory;

			items = new List<ProjectItem>();
			// The root has an empty path and starts expanded, ahead of every other item in the
			// list.
			ProjectItem root = new ProjectItem("", ProjectItemType.Project, false);
			root.IsExpanded = true;
			items.Add(root);
			items.Add(new ProjectItem("Properties", ProjectItemType.PropertiesDirectory, false));
		}

		#region Methods

		#region Project items

		public void AddItem(string path, DrariTo.WinFormsUI.Flowchart.Flowchart flowchart)
		{
			// Adds only when `GetFlowchart` finds no flowchart at this path.
			if(GetFlowchart(path) == null)
				AddItem(new ProjectItem(path, flowchart));
		}

		public void AddItem(string path, ProjectItemType type)
		{
			if(GetFlowchart(path) == null)
				AddItem(new ProjectItem(path, type));
		}

		public void AddItem(ProjectItem item)
		{
			AddItem(item, true);
		}

		/// <summary>
		/// Pass false for `throwEvent` to add an item without notifying `ItemAdded` subscribers.
		/// </summary>
		public void AddItem(ProjectItem item, bool throwEvent)
		{
			items.Add(item);
			if(throwEvent)
				OnItemAdded(item);
		}

		public ProjectItem GetItem(string path)
		{
			// Finds a match through `ProjectItem`'s equality against a throwaway item built from
			// the path, and returns the stored instance rather than the dummy.
			ProjectItem dummy = new ProjectItem(path, ProjectItemType.None);
			int index = items.IndexOf(dummy);
			if(index != -1)
				return items[index];
			return null;
		}

		public DrariTo.WinFormsUI.Flowchart.Flowchart GetFlowchart(string path)
		{
			ProjectItem item = GetItem(path);
			if(item != null)
				return item.Flowchart;
			return null;
		}

		public void RemoveItem(string path)
		{
			// `List.Remove` drops the first item equal to the dummy and does nothing when none
			// matches.
			ProjectItem dummy = new ProjectItem(path, null);
			items.Remove(dummy);
		}

		#endregion

		#region Saving

		protected void OnItemAdded(ProjectItem item)
		{
			if(ItemAdded != null)
				ItemAdded(this, new ProjectItemEventArgs(item));
		}

		#endregion

		#endregion

		#region Properties

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Directory
		{
			get { return directory; }
			set { directory = value; }
		}

		/// <summary>
		/// Returns the live list, so items added through it skip `ItemAdded`.
		/// </summary>
		public List<ProjectItem> Items
		{
			get { return items; }
		}

		#region Persistence

		public void SaveAsXml()
		{
			// Only flowchart items go into the project file's content list; directories are
			// rebuilt from those paths on load.
			List<string> contents = new List<string>();
			for(int i = 0; i < items.Count; i ++)
				if(items[i].IsFlowchart)
					contents.Add(items[i].Path);
			// Writes the project file first, then the flowchart and directory files, then the
			// state file.
			Persistor.SaveAsXml(this, contents);
			Persistor.SaveItemsAsXml(this, items);
			Persistor.SaveStateAsXml(this, items);
		}

		public void SaveStateAsXml()
		{
			Persistor.SaveStateAsXml(this, items);
		}

		public static Project LoadFromXml(string filename, DeserializeObjectType deserializeType, DeserializeObjectData deserializeData)
		{
			string[] contents;
			Project project = Persistor.LoadFromXml(filename, out contents);

			List<string> directories = new List<string>();

			foreach(string item in contents)
			{
				List<string> dirs = new List<string>();
				string path = item;
				// Collects each ancestor directory. For "a\b\c" with '\' as separator, `dirs`
				// becomes ["a\b", "a"].
				while(path.Contains(Path.DirectorySeparatorChar))
				{
					path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
					dirs.Add(path);
				}
				// Walks the ancestors in reverse, so "a" is added before "a\b" and parents always
				// precede children. The `directories` list keeps a directory shared by several
				// flowcharts from being added twice.
				for(int i = dirs.Count-1; i >= 0; i --)
				{
					string dir = dirs[i];
					if(!directories.Contains(dir))
					{
						directories.Add(dir);
						project.AddItem(dir, ProjectItemType.Directory);
					}
				}

				project.AddItem(item, ProjectItemType.Flowchart);
			}
			return project;
		}

		public void LoadStateFromXml()
		{
			Persistor.LoadStateFromXml(this);
		}

		#endregion

		#region Persistor

		public static SerializeDockPanel SerializeDockPanel
		{
			set { Persistor.SerializeDockPanel = value; }
		}

		public static DeserializeDockPanel DeserializeDockPanel
		{
			set { Persistor.DeserializeDockPanel = value; }
		}

		private static class Persistor
		{
			private const string FileVersion = "0.3";
			private static string[] CompatibleFileVersions = new string[] { "0.2" };

			#region Methods

			public static void SaveAsXml(Project project, List<string> contents)
			{
				// Save a project XML file with the project's metadata.

				string filename = Path.Combine(project.Directory, project.Name + Strings.ProjectExt);
				// `FileMode.Create` overwrites any existing project file.
				FileStream fileStream = new FileStream(filename, FileMode.Create);
				XmlTextWriter xmlOut = new XmlTextWriter(fileStream, Encoding.UTF8);
				xmlOut.Formatting = System.Xml.Formatting.Indented;

				xmlOut.WriteStartDocument();
				xmlOut.WriteComment("Project XML file. Author: Redbrook Labs, all rights reserved.");
				xmlOut.WriteComment("WARNING: Automatically generated file. Modifying this file may make it corrupt!");

				xmlOut.WriteStartElement("Project");
				xmlOut.WriteAttributeString("FormatVersion", FileVersion);
				xmlOut.WriteAttributeString("Name", project.Name);

				// Save a list of content paths used by this project.
				xmlOut.WriteStartElement("Contents");
				// `Count` and each `ID` are written with the invariant culture, matching the parse
				// in `LoadFromXml`.
				xmlOut.WriteAttributeString("Count", contents.Count.ToString(CultureInfo.InvariantCulture));
				foreach(string item in contents)
				{
					xmlOut.WriteStartElement("Content");
					// The loader requires each `Content` ID to equal its position, counting from
					// 0.
					xmlOut.WriteAttributeString("ID", contents.IndexOf(item).ToString(CultureInfo.InvariantCulture));
					xmlOut.WriteAttributeString("Include", item);
					xmlOut.WriteEndElement();
				}
				xmlOut.WriteEndElement();
				// End Contents.

				xmlOut.WriteEndElement(); // End Project.
				xmlOut.Close();
				fileStream.Close();
			}

			public static void SaveItemsAsXml(Project project, List<ProjectItem> items)
			{
				// Save all flowchart files contained in this project.

				foreach(ProjectItem item in items)
				{
					if(item.Flowchart != null)
					{
						// Save the flowchart to XML.

						string filename = Path.Combine(project.Directory, item.Path + Strings.FlowchartExt);
						// Each flowchart is stored at its item path plus the flowchart extension,
						// relative to the project directory.
						item.Flowchart.SaveAsXml(filename);
					}
					else if(item.IsDirectory)
					{
						// Save the directory.

						string directory = Path.Combine(project.Directory, item.Path);
						// Creates missing directories so empty ones still exist on disk.
						if(!System.IO.Directory.Exists(directory))
							System.IO.Directory.CreateDirectory(directory);
					}
				}
			}

			public static void SaveStateAsXml(Project project, List<ProjectItem> items)
			{
				// Save the file for the state of the software.

				string filename = Path.Combine(project.Directory, project.Name + Strings.ProjectStateExt);
				// The state file is written as UTF-16, unlike the UTF-8 project file.
				Encoding encoding = Encoding.Unicode;
				FileStream fileStream = new FileStream(filename, FileMode.Create);
				XmlTextWriter xmlOut = new XmlTextWriter(fileStream, encoding);
				xmlOut.Formatting = System.Xml.Formatting.Indented;

				xmlOut.WriteStartDocument();
				xmlOut.WriteComment("Project State XML file. Author: Redbrook Labs, all rights reserved.");
				xmlOut.WriteComment("This file is used to open the software back to the state it was previously in.");
				xmlOut.WriteComment("This includes any open windows and the state of the Project Explorer.");
				xmlOut.WriteComment("WARNING: Automatically generated file. Modifying this file may make it corrupt!");
				xmlOut.WriteComment("NOTE: Can be safely deleted, which will reset to the default project state.");

				xmlOut.WriteStartElement("Tree");
				xmlOut.WriteAttributeString("FormatVersion", FileVersion);

				// Save all tree items in this tree.
				xmlOut.WriteStartElement("Nodes");
				xmlOut.WriteAttributeString("Count", items.Count.ToString(CultureInfo.InvariantCulture));
				foreach (ProjectItem item in items)
				{
					// Nodes
					xmlOut.WriteStartElement("Node");
					xmlOut.WriteAttributeString("Path", item.Path);
					// Only items that can hold children get the "Expended" attribute, and the
					// loader reads it only for the same item kinds.
					if(item.IsProject || item.IsPropertiesDirectory || item.IsDirectory) // If it can have children.
						xmlOut.WriteAttributeString("Expended", item.IsExpanded.ToString(CultureInfo.InvariantCulture));
					xmlOut.WriteEndElement();
				}
				xmlOut.WriteEndElement(); // Nodes

				xmlOut.WriteEndElement(); // Tree

				xmlOut.WriteEndDocument();
				xmlOut.Close();
				fileStream.Close();
			}

			public static Project LoadFromXml(string filename, out string[] contents)
			{
				// Read into memory at once, so a file the reader refuses is not left open.
				MemoryStream fileStream = new MemoryStream(File.ReadAllBytes(filename));
				XmlTextReader xmlIn = new XmlTextReader(fileStream);

				xmlIn.WhitespaceHandling = WhitespaceHandling.None;
				xmlIn.XmlResolver = null;
				// `MoveToContent` skips the declaration and leading comments. The loop then
				// advances until the `Project` element, or fails at end of input.
				xmlIn.MoveToContent();

				while(xmlIn.Name != "Project")
				{
					if(!MoveToNextElement(xmlIn))
						throw new ArgumentException();
				}

				string formatVersion = xmlIn.GetAttribute("FormatVersion");
				if(!IsFormatVersionValid(formatVersion))
					throw new ArgumentException();

				string projectName = xmlIn.GetAttribute("Name");

				// Load contents
				MoveToNextElement(xmlIn);
				if(xmlIn.Name != "Contents")
					throw new ArgumentException();

				// `Convert.ToInt32` returns 0 for a missing attribute, which gives an empty
				// content list.
				int contentCount = Convert.ToInt32(xmlIn.GetAttribute("Count"), CultureInfo.InvariantCulture);
				contents = new string[contentCount];

				MoveToNextElement(xmlIn);
				for(int i = 0; i < contentCount; i ++)
				{
					int ID = Convert.ToInt32(xmlIn.GetAttribute("ID"), CultureInfo.InvariantCulture);
					// Entries must be `Content` elements in ID order 0, 1, 2…; any gap or
					// reordering rejects the file.
					if(xmlIn.Name != "Content" || ID != i)
						throw new ArgumentException();

					contents[i] = xmlIn.GetAttribute("Include");

					MoveToNextElement(xmlIn);
				}

				xmlIn.Close();
				fileStream.Close();

				string directory = System.IO.Path.GetDirectoryName(filename);
				// The returned project holds only the root and Properties items. The caller adds
				// items from `contents`, and the project directory is the one containing the file.
				Project project = new Project(projectName, directory);
				return project;
			}

			public static void LoadStateFromXml(Project project)
			{
				string filename = Path.Combine(project.Directory, project.Name + Strings.ProjectStateExt);
				// Read into memory at once, so a file the reader refuses is not left open.
				MemoryStream fileStream = new MemoryStream(File.ReadAllBytes(filename));
				XmlTextReader xmlIn = new XmlTextReader(fileStream);

				xmlIn.WhitespaceHandling = WhitespaceHandling.None;
				xmlIn.XmlResolver = null;
				xmlIn.MoveToContent();

				while(xmlIn.Name != "Tree")
				{
					if(!MoveToNextElement(xmlIn))
						throw new ArgumentException();
				}

				string formatVersion = xmlIn.GetAttribute("FormatVersion");
				if(!IsFormatVersionValid(formatVersion))
					throw new ArgumentException();

				// Load nodes
				MoveToNextElement(xmlIn);
				if(xmlIn.Name != "Nodes")
					throw new ArgumentException();

				int count = Convert.ToInt32(xmlIn.GetAttribute("Count"), CultureInfo.InvariantCulture);

				MoveToNextElement(xmlIn);

				for(int i = 0; i < count; i ++)
				{
					// Each node's path must already be an item in the project, so this runs after
					// `LoadFromXml` has rebuilt the items.
					ProjectItem item = project.GetItem(xmlIn.GetAttribute("Path"));

					if(xmlIn.Name != "Node" || item == null)
						throw new ArgumentException();

					if(item.IsProject || item.IsPropertiesDirectory || item.IsDirectory)
						item.IsExpanded = Convert.ToBoolean(xmlIn.GetAttribute("Expended"), CultureInfo.InvariantCulture);

					MoveToNextElement(xmlIn);
				}

				MoveToNextElement(xmlIn);

				xmlIn.Close();
				fileStream.Close();
			}

			/// <summary>
			/// Advances one node and then past any end-element nodes, leaving the reader on the
			/// next start element. Returns false when input runs out.
			/// </summary>
			private static bool MoveToNextElement(System.Xml.XmlTextReader xmlIn)
			{
				if(!xmlIn.Read())
					return false;
				while(xmlIn.NodeType == XmlNodeType.EndElement)
					if(!xmlIn.Read())
						return false;
				return true;
			}

			/// <summary>
			/// Accepts the current version "0.3" or any entry in `CompatibleFileVersions`; a
			/// missing attribute (null) fails both checks.
			/// </summary>
			private static bool IsFormatVersionValid(string formatVersion)
			{
				if(formatVersion == FileVersion)
					return true;
				foreach (string s in CompatibleFileVersions)
					if (s == formatVersion)
						return true;
				return false;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Set through `Project`'s static write-only properties.
			/// </summary>
			public static SerializeDockPanel SerializeDockPanel;
			public static DeserializeDockPanel DeserializeDockPanel;

			#endregion
		}

		#endregion

		#endregion
	}
}
