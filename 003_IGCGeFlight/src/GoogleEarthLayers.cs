/*
 * Mirrors a Google Earth feature tree as WinForms TreeNodes and keeps a table from each node's
 * Name to its feature, so UI checks can be applied back. Names come from a running counter,
 * starting at 1 for the root. checkEvent applies a node's check state to its feature and cascades
 * the check marks down the node tree.
 */
using System;
using System.Collections;
using EARTHLib;
using System.Windows.Forms;

namespace IGCGeFlight
{
    public class GoogleEarthLayers
    {
        private int counter = 0;

        private Hashtable layerTable = new Hashtable();

        private  TreeNode node;

        private  DateTime startTime;

        public GoogleEarthLayers(IFeatureGE top)
        {
            initNodes(top);
         }
 
        private void initNodes(IFeatureGE top)
        {
            counter++;
            startTime = DateTime.Now;
            node = new TreeNode(top.Name);
            node.Name = "" + counter;
            this.layerTable.Add(node.Name, top);
            recursiveNodeFinder(top, node.Nodes);
        }

        public TreeNode getNodes()
        {
            return node;
        }

        public FeatureGE getFeature(TreeNode node)
        {
            return (FeatureGE)this.layerTable[node.Name];
        }


        /// <summary>
        /// Only the clicked node's feature gets its Visibility set; descendant nodes get check
        /// marks but their features are not changed here.
        /// </summary>
        public void checkEvent(TreeNode node)
        {
            IFeatureGE ch = (IFeatureGE)this.layerTable[node.Name];
            ch.Visibility = node.Checked ? 1 : 0;

            foreach (TreeNode tn in node.Nodes)
            {
                recursiveSetCheckedDirect(tn, node.Checked);
            }


        }

        private void recursiveSetCheckedDirect(TreeNode node, bool check)
        {
            node.Checked = check;
            foreach (TreeNode tn in node.Nodes)
            {
                recursiveSetCheckedDirect(tn, check);
            }
        }



        /// <summary>
        /// Skips the children of any feature with 40 or more children, and stops descending once
        /// counter reaches 1500. The limit is checked before a level's loop, so one level can run
        /// past it: counter 1499 with 39 children ends at 1538.
        /// </summary>
        private void recursiveNodeFinder(IFeatureGE top, TreeNodeCollection tnc)
        {
            IFeatureCollectionGE children = top.GetChildren();
            if (children.Count < 40)
            {
                if (this.counter < 1500)
                {
                    foreach (IFeatureGE child in children)
                    {
                        counter++;
                        TreeNode tn = new TreeNode(child.Name);
                        tn.Name = "" + counter;
                        if (child.Visibility > 0)
                        {
                            tn.Checked = true;
                        }
                        tnc.Add(tn);
                        this.layerTable.Add(tn.Name, child);
                        recursiveNodeFinder(child, tn.Nodes);
                    }
                }
            }

        }
    }
}
