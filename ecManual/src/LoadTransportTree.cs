/*
 * Builds a TreeView of transports grouped by direction: reception ('I'), dispatch ('O') and other.
 * LoadTree calls GetTransportsBy once per group and reorders each list in memory by the chosen
 * sort. A group folder is attached only when its list is non-empty. GetTransportsBy applies the
 * user's transport restriction and labels each node with its Id and name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ARM.Properties;

namespace ARM
{
    public static class LoadTransportTree
    {
        public static void LoadTree(TreeView treeView, DM dm, ImageList imageList, TreeSortOrder sort)
        {
            // Number sorts by Id, and Alphabet sorts by NameEnt with ties broken by Id. Any other
            // value keeps the SQL order, which is by idtransport.
            List<TransportTreeNode> orderList(List<TransportTreeNode> list, TreeSortOrder s)
            {
                if (s == TreeSortOrder.Number) return list.OrderBy(t => t.Id).ToList();
                if (s == TreeSortOrder.Alphabet) return list.OrderBy(t => t.NameEnt).ThenBy(t => t.Id).ToList();
                return list;
            }

            DataSet ds = new DataSet();

            int idxMSPACKAGE = imageList.Images.IndexOfKey("MSPACKAGE");
            int idxMSTASKIN = imageList.Images.IndexOfKey("MSTASKIN");
            int idxMSTASKOUT = imageList.Images.IndexOfKey("MSTASKOUT");
            int idxMSTASK = imageList.Images.IndexOfKey("MSTASK");
            
            treeView.Nodes.Clear();
            treeView.ImageList = imageList;
            // The key argument is empty, so the root's Name is set afterwards to its display text.
            TreeNode rootNode = treeView.Nodes.Add(string.Empty, CommonResource.mAllTransports, idxMSPACKAGE, idxMSPACKAGE);
            rootNode.Name = CommonResource.mAllTransports;

            TreeNode n;

            var transportsIn = orderList(GetTransportsBy(dm, ds, "direction = 'I'"), sort);
            if (transportsIn.Count > 0)
            {
                n = rootNode.Nodes.Add(string.Empty, CommonResource.cReception, idxMSPACKAGE, idxMSPACKAGE);
                // Tag holds the direction letter of the group; the other-direction group gets no
                // Tag.
                n.Tag = "I";
                n.Name = CommonResource.cReception;
                foreach (var tr in transportsIn)
                {
                    tr.ImageIndex = tr.SelectedImageIndex = idxMSTASKIN;
                    n.Nodes.Add(tr);
                }
            }

             var transportsOut = orderList(GetTransportsBy(dm, ds, "direction = 'O'"), sort);
            if (transportsOut.Count > 0)
            {
                n = rootNode.Nodes.Add(string.Empty, CommonResource.cDispatch, idxMSPACKAGE, idxMSPACKAGE);
                n.Tag = "O";
                n.Name = CommonResource.cDispatch;
                foreach (var tr in transportsOut)
                {
                    tr.ImageIndex = tr.SelectedImageIndex = idxMSTASKOUT;
                    n.Nodes.Add(tr);
                }
            }

            // Rows with a NULL direction fail both comparisons in SQL, so they fall into none of
            // the three groups.
            var transportsOther = orderList(GetTransportsBy(dm, ds, "direction <> 'O' AND direction <> 'I'"), sort);
            if (transportsOther.Count > 0)
            {
                n = rootNode.Nodes.Add(string.Empty, CommonResource.cUndocumented, idxMSPACKAGE, idxMSPACKAGE);
                n.Name = CommonResource.cUndocumented;
                foreach (var tr in transportsOther)
                {
                    tr.ImageIndex = tr.SelectedImageIndex = idxMSTASK;
                    n.Nodes.Add(tr);
                }
            }

            rootNode.Expand();
        }

        private static List<TransportTreeNode> GetTransportsBy(DM dm, DataSet ds, string inCriterion)
        {
            var list = new List<TransportTreeNode>();

            string roleCriterium = string.Empty;
            // Uses the same restriction rule as GetTransports in LoadMaketTree: it applies only
            // when role checking is on, TransportList is non-empty and MainVar.FindInList finds no
            // "0" in it.
            if(MainVar.UserInfo.useEcRole && MainVar.UserInfo.TransportList != string.Empty && !MainVar.FindInList(MainVar.UserInfo.TransportList, "0"))
            {
                roleCriterium = $"idtransport in ({MainVar.UserInfo.TransportList})";
            };

            // The role filter and the group criterion are joined by AND, and "1 = 1" keeps that
            // AND valid when there is no restriction.
            dm.ExecQry(ds, "tblAllTransports", "SELECT idtransport, transportname FROM ms_transport WHERE {0} AND {1} ORDER BY idtransport", roleCriterium == string.Empty ? "1 = 1" : roleCriterium, inCriterion);
            TransportTreeNode t;
            foreach (DataRow tr in ds.Tables["tblAllTransports"].Rows)
            {
                t = new TransportTreeNode
                {
                    Name = tr["idtransport"].ToString(), 
                    NameEnt = tr["transportname"].ToString()
                };
                // For example, Id 12 with name Depot shows as "12: Depot".
                t.Text = string.Format("{0}: {1}", t.Id, t.NameEnt);
                list.Add(t);
            }

            return list;
        }
    }
}
