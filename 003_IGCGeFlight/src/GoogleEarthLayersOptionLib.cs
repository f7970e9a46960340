/*
 * Builds a tree of six plugin display options, reading each one's current state through the
 * plugin's COM interfaces at construction. checkEvent writes a changed check straight back to the
 * plugin. Each node's Name equals its label, and checkEvent picks the setting by comparing the
 * Name with the same label strings. A check change takes effect only once it is passed to
 * checkEvent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GEPlugin;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for GoogleEarthLayersOptionLib.
	/// </summary>
	public class GoogleEarthLayersOptionLib
	{
		Hashtable layerTable = new Hashtable();
		private TreeNode topnode;
		
		private IGEPlugin m_plugin;

		/// <summary>
		/// Each label is both the node text and the key that checkEvent matches on, so editing one
		/// string keeps both in step.
		/// </summary>
		string optSun = "Sun Control";
		string optStat = "Status Bar";
		string optScale = "Scale Legend";
		string optGrid = "Grid";		
		string optOMap = "Overview Map";
		string optNavi = "Navigation Control";
		
		public GoogleEarthLayersOptionLib(IGEPlugin plugin)
		{
			m_plugin = plugin;
			initNodes();
		}
		
		private void initNodes()
		{
			topnode = new TreeNode("GE Options");
			topnode.Name = "TOP Node";

			TreeNodeCollection ncol = topnode.Nodes;
			
			TreeNode n = new TreeNode(optSun); 
			n.Name = optSun;
			// A visibility of 1 is read as shown.
			n.Checked = ((IGESun)m_plugin.getSun()).getVisibility() == 1;
			ncol.Add(n);

			n = new TreeNode(optStat); 
			n.Name = optStat;
			n.Checked = ((IGEOptions)m_plugin.getOptions()).getStatusBarVisibility() == 1;
			ncol.Add(n);

			n = new TreeNode(optScale); 
			n.Name = optScale;
			n.Checked = ((IGEOptions)m_plugin.getOptions()).getScaleLegendVisibility() == 1;
			ncol.Add(n);

			n = new TreeNode(optGrid); 
			n.Name = optGrid;
			n.Checked = ((IGEOptions)m_plugin.getOptions()).getGridVisibility() == 1;
			ncol.Add(n);
			
			n = new TreeNode(optOMap);
			n.Name = optOMap;
			n.Checked = ((IGEOptions)m_plugin.getOptions()).getOverviewMapVisibility() == 1;
			ncol.Add(n);

			n = new TreeNode(optNavi);
			n.Name = optNavi;
			// Any positive value counts as shown here, because checkEvent writes VISIBILITY_AUTO
			// rather than a plain 1.
			n.Checked = ((IGENavigationControl)m_plugin.getNavigationControl()).getVisibility() > 0;
			ncol.Add(n);

		}

		public TreeNode getNodes()
		{
			return topnode;
		}
		
		public void checkEvent(System.Windows.Forms.TreeNode node)
		{
			// A Name that matches no label, such as the root's, changes nothing.
			if (node.Name.Equals(optSun))
			{
				((IGESun)m_plugin.getSun()).setVisibility( node.Checked ? 1 : 0 );
			}
			else if (node.Name.Equals(optStat))
			{
				((IGEOptions)m_plugin.getOptions()).setStatusBarVisibility( node.Checked ? 1 : 0 );
			}
			else if (node.Name.Equals(optScale))
			{
				((IGEOptions)m_plugin.getOptions()).setScaleLegendVisibility( node.Checked ? 1 : 0 );
			}
			else if (node.Name.Equals(optGrid))
			{
				((IGEOptions)m_plugin.getOptions()).setGridVisibility( node.Checked ? 1 : 0 );
			}
			else if (node.Name.Equals(optOMap))
			{
				((IGEOptions)m_plugin.getOptions()).setOverviewMapVisibility( node.Checked ? 1 : 0 );
			}
			else if (node.Name.Equals(optNavi))
			{
				((IGENavigationControl)m_plugin.getNavigationControl()).setVisibility( node.Checked ? m_plugin.VISIBILITY_AUTO: m_plugin.VISIBILITY_HIDE );
			}
		}
	}
}
