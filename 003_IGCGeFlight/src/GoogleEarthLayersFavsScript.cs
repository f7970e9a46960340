/*
 * Downloads a catalogue of places to a local text file, parses each row into a FavEntry keyed by
 * id, and builds a tree where every entry hangs under its parent's node, with node Names holding
 * the ids. Parsing must finish before the tree is built, since initNodes walks ids 1 to
 * katcounter. Checking a leaf adds its KML through the scripting object the first time; later
 * check changes only toggle a feature named "IFRPLACE " plus the title. Folders cannot stay
 * checked, and rows marked checked in the catalogue are loaded while the tree is built.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for GoogleEarthLayersFavsScript.
	/// </summary>
	public class GoogleEarthLayersFavsScript
	{
		private TreeNode topnode;
		private GoogleEarthPluginScripting ges;
		/// <summary>
		/// Count of parsed rows. Ids run from 1 to katcounter without gaps, and 0 means nothing
		/// usable was read.
		/// </summary>
		int katcounter = 0;
		string checkedStr = "1";
		private string tempKmlKatalog = Application.UserAppDataPath + "\\KmlKatalog.txt";
		private string kmlKatalogUri = "http://catalog.example/kml/kmlkatalog.txt";
		/// <summary>
		/// Maps each id to its FavEntry; id 0 is the root folder that initNodes adds.
		/// </summary>
		Hashtable katalog = new Hashtable();
		
		class FavEntry
		{
			public int id;
			public int parent_id;
			public bool isFolder;
			public bool isChecked;
			/// <summary>
			/// Set once the KML has been added, so later checks switch its visibility instead of
			/// adding it again.
			/// </summary>
			public bool isLoaded;
			public string title;
			public string url;

			public FavEntry(int id, int parent_id, bool isFolder, bool isChecked, string title, string url)
			{
				this.id = id;
				this.parent_id = parent_id;		
				this.isFolder = isFolder;
				this.isChecked = isChecked;
				this.isLoaded = false;
		
				this.title = title;
				this.url = url;
				
			}
		}
		
		public GoogleEarthLayersFavsScript(GoogleEarthPluginScripting ges)
		{
			this.ges = ges;
			initNodes();
		}
		
		private void initNodes()
		{
			parseCatalog();
			
			topnode = new TreeNode("IGC Replay Places");
			// Named "0" so that getEntry finds the root folder entry, which checkEvent then treats
			// as a folder.
			topnode.Name = "0";

			katalog.Add(0, new FavEntry(0, 0, true, false, "IGC Replay Places", ""));
			
			for ( int i=1; i <= katcounter; i++)
			{
				FavEntry entry = (FavEntry)katalog[i];
				
				string nodeName = entry.id.ToString("0");
				string nodeParent = entry.parent_id.ToString("0");
				
				TreeNode n = new TreeNode(entry.title);
				n.Name = nodeName;
				n.Checked = entry.isChecked;
				
				// A parent must have a lower id than its children, so that its node is already in
				// the tree when Find searches all levels for it by Name.
				if ( entry.parent_id == 0)
				{
					topnode.Nodes.Add(n);
				}
				else
				{
					TreeNode[] n2 = topnode.Nodes.Find(nodeParent, true);
					n2[0].Nodes.Add(n);
				}
				
				// A row marked checked is loaded now, through the same path as a user's check.
				if (n.Checked)
				{
					checkEvent(n);
				}
				
			}
			
			topnode.Expand();
		}

		public TreeNode getNodes()
		{
			return topnode;
		}
		
		private FavEntry getEntry(string nodeName)
		{
			int id = int.Parse(nodeName);
			FavEntry entry = (FavEntry)katalog[id];
			return entry;
		}
		
		public void checkEvent(System.Windows.Forms.TreeNode node)
		{
			FavEntry entry = getEntry(node.Name);
			if ( entry.isFolder )
			{
				if ( node.Checked )
				{
					// Folders only group entries, so a check on one is undone and nothing is
					// loaded.
					node.Checked = false;
				}
			}
			else
			{
				if ( node.Checked )
				{	
					if (!entry.isLoaded )
					{
						Console.Out.WriteLine("Add Kml: " + entry.title + " URL: " + entry.url);
						ges.addIFRKml(entry.url);
						entry.isLoaded = true;
					}
					else
					{
						ges.toggleVisibility("IFRPLACE "+ entry.title, 1);
					}
				}
				else
				{
					ges.toggleVisibility("IFRPLACE "+ entry.title, 0);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads the catalogue after downloading it. The first line is skipped, as are lines
		/// starting with "//" and empty lines. Every other line is
		/// id|parent_id|isFolder|isChecked|title|url, with the two flags read by bool.Parse. A
		/// failed download leaves the catalogue empty, so only the root gets built.
		/// </summary>
		private void parseCatalog()
		{
			try
			{
				string err;
				if (!UtilLib.WEBHelper.download(kmlKatalogUri, tempKmlKatalog, out err))
				{
					Console.Out.WriteLine("KmlKatalogReader Download fehler: " + err);
					return;
				}
				Console.Out.WriteLine("parseCatalog: Try to read: " + tempKmlKatalog);
				using(StreamReader sr = new StreamReader(tempKmlKatalog))
				{
					katalog = new Hashtable();
					katcounter = 0;
					
					//skip one line
					string line = sr.ReadLine();
					
					while ((line = sr.ReadLine()) != null)
					{
						if ( !line.StartsWith("//") && !line.Equals(""))
						{
							string[] polyStr = line.Split(new char[] {'|'});

							int id = int.Parse(polyStr[0]);
							
							katcounter ++;
							// Ids must count up from 1 in file order. For rows 1, 2 and 4, the
							// third row gives katcounter 3, and the whole catalogue is dropped.
							if ( id != katcounter )
							{
								Console.Out.WriteLine("KmlKatalogReader Parse fehler: Katalog is not sorted correctly: " + id + " " + katcounter);
								katcounter = 0;
								katalog.Clear();
								return;
							}
	
							katalog.Add(id, new FavEntry(id, int.Parse(polyStr[1]), bool.Parse(polyStr[2]), bool.Parse(polyStr[3]), polyStr[4], polyStr[5]));
						}
					}
				}
				
			}
			catch(Exception e)
			{
				Console.Out.WriteLine("KmlKatalogReader - Fehler bei Katalog Parsing: " + e.Message);
				// As for an unsorted catalogue, nothing of it is used.
				katcounter = 0;
			}
			
		}
		
	}
}
