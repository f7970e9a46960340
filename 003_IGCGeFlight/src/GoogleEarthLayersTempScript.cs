/*
 * Builds a feature tree from a string returned by the scripting object. Records are split on '#',
 * and fields on '|' into position path, feature id, title and check flag. checkEvent spreads a
 * check to every descendant and, when checked, to every ancestor below the root, reporting each
 * node's id through checkFeatureById. Titles can be looked up two levels deep to read or set a
 * check from code.
 */
using System;
using System.Windows.Forms;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for GoogleEarthTempScript.
	/// </summary>
	public class GoogleEarthLayersTempScript
	{
		private TreeNode topnode;
		private GoogleEarthPluginScripting ges;
		string checkedStr = "1";
		
		public GoogleEarthLayersTempScript(GoogleEarthPluginScripting ges)
		{
			this.ges = ges;
			initNodes();
		}
		
		private void initNodes()
		{
			topnode = new TreeNode("Features");
			topnode.Name = "0";

			string kmlstr = (string)ges.buildKmlTree();
			
			if (kmlstr.Length == 0)
			{
				return;
			}
			
			string[] records = kmlstr.Split(new char[] {'#'});
			
			foreach(string record in records)
			{
				
				string[] subParts = record.Split(new char[] {'|'});
				
				TreeNode n = new TreeNode(subParts[2]); 
				n.Name = subParts[1];     
				// Only the exact flag "1" counts as checked.
				n.Checked = subParts[3].Equals(checkedStr); 

				string[] subsubParts = subParts[0].Split(new char[] {'n'});
				TreeNodeCollection curPos = topnode.Nodes;
				// For a path "n1n3n" the split is ["", "1", "3", ""], so only element 1 is read
				// and the node is appended under the first top-level node. Indices are 1-based,
				// and a parent must come before its children.
				for(int i=1; i<subsubParts.Length-2; i++)
				{
					int indx = int.Parse(subsubParts[i]);
					curPos = ((TreeNode)curPos[indx-1]).Nodes;
				}
				curPos.Add(n);
			}
		}

		public TreeNode getNodes()
		{
			return topnode;
		}

		public bool isChecked(string title)
		{
			TreeNode node = getNodeByTitle(title, topnode,2);
			if (node == null){
				Console.Out.WriteLine("TEMP NODE not found for isChecked: "+title);
				return false;				
			}
			return node.Checked;
		}

		public void checkNodeByTitle(string title, int togval)
		{
            bool checkVal = false;
            TreeNode node = getNodeByTitle(title, topnode, 2);
			if (node == null){
				Console.Out.WriteLine("TEMP NODE not found: "+title);
				return;
			}
			// togval 2 toggles the check, 1 checks, and any other value unchecks.
			if (togval == 2)
				checkVal = !node.Checked;
			else
				checkVal = togval == 1;
			node.Checked = checkVal;
		}

		/// <summary>
		/// Searches a level's direct children before descending. With levels 2, a root child wins
		/// over a grandchild with the same title, and the first match is returned.
		/// </summary>
		private TreeNode getNodeByTitle(string title, TreeNode headnote, int levels)
		{
			// first the mandatory childs
			foreach( TreeNode n in headnote.Nodes)
			{
				if ( n.Text.Equals(title))
					return n;
			}
			// if not found
			if ( levels > 1)
				foreach( TreeNode n in headnote.Nodes)
			{
				TreeNode m = getNodeByTitle(title, n, levels-1);
				if ( m != null)
					return m;
			}
			// all else fails
			return null;
		}
		
		public void checkEvent(TreeNode node)
		{
			
			// first check all down
			checkAllDown(node);
			
			// if actual checked - check all up
			bool isChecked = node.Checked;
			
			// Only a check travels upward; unchecking a child leaves its parents checked. The
			// root, named "0", is never reported.
			while( isChecked && node.Parent != null && !node.Parent.Name.Equals("0"))
			{	
				node = node.Parent;
				node.Checked = isChecked;				
				ges.checkFeatureById(int.Parse(node.Name), node.Checked ? 1 : 0);
			}
		}
		
		private void checkAllDown(TreeNode node)
		{
			
			if (!node.Name.Equals("0"))
			{
				ges.checkFeatureById(int.Parse(node.Name), node.Checked ? 1 : 0);
			}
			
			foreach(TreeNode n in node.Nodes)
			{
				// Each child takes its parent's state before the recursion, so the whole subtree
				// is sent to the plugin.
				n.Checked = node.Checked;
				checkAllDown(n);
			}
			
		}
		
	}
}
