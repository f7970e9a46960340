/*
 * Builds a fixed tree of five map layers under a root node. Each child's Name is a layer constant
 * supplied by the plugin scripting object, so a check change can go straight to enableLayer by
 * name. A caller shows the tree from getNodes and forwards check changes to checkEvent. Only
 * Terrain starts checked, and building the tree sends nothing to the plugin.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for GoogleEarthLayersDbScript.
	/// </summary>
	public class GoogleEarthLayersDbScript
	{
		Hashtable layerTable = new Hashtable();
		private TreeNode topnode;
		private GoogleEarthPluginScripting ges;

		public GoogleEarthLayersDbScript(GoogleEarthPluginScripting ges)
		{

			this.ges = ges;
			initNodes();
		}
		
		private void initNodes()
		{
			topnode = new TreeNode("Layers");
			topnode.Name = "TOP Node";
			 
			TreeNodeCollection ncol = topnode.Nodes;
			
			TreeNode n = new TreeNode("Borders"); 
			n.Name = (string)ges.getPluginConst("LAYER_BORDERS");
			ncol.Add(n);

			n = new TreeNode("Buildings"); 
			n.Name = (string)ges.getPluginConst("LAYER_BUILDINGS");
			ncol.Add(n);

			n = new TreeNode("Low Res Buildings"); 
			n.Name = (string)ges.getPluginConst("LAYER_BUILDINGS_LOW_RESOLUTION");
			ncol.Add(n);

			n = new TreeNode("Roads"); 
			n.Name = (string)ges.getPluginConst("LAYER_ROADS");
			ncol.Add(n);
			
			n = new TreeNode("Terrain");
			n.Name = (string)ges.getPluginConst("LAYER_TERRAIN");
			n.Checked = true;
			ncol.Add(n);

			topnode.Expand();
		}

		public TreeNode getNodes()
		{
			return topnode;
		}
		
		public void checkEvent(System.Windows.Forms.TreeNode node)
		{
			// The root's Name is a fixed label, not a layer constant, so the root is never sent to
			// enableLayer.
			if (!node.Name.Equals("TOP Node"))
				ges.enableLayer(node.Name, node.Checked ? 1 : 0);
		}
		
	}
}
