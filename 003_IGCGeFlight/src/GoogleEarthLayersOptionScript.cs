/*
 * Offers the same six display options as checkboxes, but reads and writes them as named state
 * parameters of the scripting object. options maps each label, which is also the node Name, to its
 * parameter name. Hashtable enumeration does not follow insertion order, so the child order need
 * not match the order of the Add calls.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for GoogleEarthLayersOptionScript.
	/// </summary>
	public class GoogleEarthLayersOptionScript
	{
		Hashtable layerTable = new Hashtable();
		private TreeNode topnode;
		private GoogleEarthPluginScripting ges;
		Hashtable options = new Hashtable();
				
		public GoogleEarthLayersOptionScript(GoogleEarthPluginScripting plugin)
		{
			ges = plugin;
			options.Add("Sun Control", "VIS_SUN");
			options.Add("Scale Legend", "VIS_LEGEND");
			options.Add("Grid", "VIS_GRID");
			options.Add("Overview Map", "VIS_MAP");
			options.Add("Status Bar", "VIS_STATUSBAR");
			options.Add("Navigation Control", "VIS_NAVCONTROL");
			initNodes();
		}
		
		private void initNodes()
		{
			topnode = new TreeNode("GE Options");
			topnode.Name = "TOP Node";

			TreeNodeCollection ncol = topnode.Nodes;
			
			// When the Sun flag is set, the sun state is switched on before it is read, so its
			// node starts checked.
			if ( ges.Sun )
				ges.setPluginStateParm("VIS_SUN", 1);
			
			int value;
			foreach(DictionaryEntry d in options)
			{
				TreeNode n = new TreeNode((string)d.Key); 
				n.Name = (string)d.Key;    
				value = (int)ges.getPluginStateParm((string)d.Value);
				n.Checked =  value == 1; 
				ncol.Add(n);
			}

			topnode.ExpandAll();
		}

		public TreeNode getNodes()
		{
			return topnode;
		}
		
		/// <summary>
		/// For an unknown key the collection's string indexer returns null. Reading Checked on it
		/// throws, and the exception is caught and logged before false is returned.
		/// </summary>
		public bool getChecked (string key)
		{
			if (topnode != null)
			{
				try
				{
					return topnode.Nodes[key].Checked;
				}
				catch(Exception e)
				{
					Console.Out.WriteLine("GET CHECKED FAILED: " + e.Message + " KEY: "+key);
				}
			}
			return false;
		}
		public void checkEvent(System.Windows.Forms.TreeNode node)
		{
			string statename = (string)options[node.Name];
			ges.setPluginStateParm(statename, node.Checked ? 1 : 0);

		}
	}
}
