/*
 * Orders TreeNode pairs for sorting: nodes whose Tag is an IEcoObject come before untagged nodes,
 * tagged nodes of the same type sort by Text, and untagged nodes sort by Name. Compare keeps no
 * state and reads only each node's Tag, Text and Name.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using PribeVo.TaldaNo;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;

namespace PribeVo.eco.EcoProject
{
    class ProjectTreeViewSorter : IComparer
    {
        public Int32 Compare(Object x, Object y) {
            if(x is TreeNode && y is TreeNode) {
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;
                if(tx.Tag is IEcoObject && ty.Tag is IEcoObject) {
                    if(tx.Tag.GetType() == ty.Tag.GetType()) {
                        // String.Compare here is culture-sensitive, so same-type nodes follow the
                        // current culture's text order.
                        return String.Compare(tx.Text, ty.Text);
                    } else {
                        // A Trainer precedes a Vehicle and a Trainee precedes a DriverGroup; any
                        // other pair of different types returns 1, placing x after y.
                        if(tx.Tag is Trainer && ty.Tag is Vehicle) {
                            return -1;
                        } else if(tx.Tag is Vehicle && ty.Tag is Trainer) {
                            return 1;
                        } else if(tx.Tag is Trainee && ty.Tag is DriverGroup) {
                            return -1;
                        } else {
                            return 1;
                        }
                    }
                } else if(tx.Tag is IEcoObject && !(ty.Tag is IEcoObject)) {
                    return -1;
                } else if(!(tx.Tag is IEcoObject) && ty.Tag is IEcoObject) {
                    return 1;
                } else if(!(tx.Tag is IEcoObject) && !(ty.Tag is IEcoObject)) {
                    // Untagged nodes follow a fixed name order of trips, then trainer, then
                    // vehicle; for example, Compare(trainer, trips) gives 1.
                    if(tx.Name == "trainer" && ty.Name == "vehicle") {
                        return -1;
                    } else if(tx.Name == "trainer" && ty.Name == "trips") {
                        return 1;
                    } else if(tx.Name == "vehicle" && ty.Name == "trips") {
                        return 1;
                    } else if(tx.Name == "vehicle" && ty.Name == "trainer") {
                        return 1;
                    } else if(tx.Name == "trips" && ty.Name == "trainer") {
                        return -1;
                    } else if(tx.Name == "trips" && ty.Name == "vehicle") {
                        return -1;
                    }
                }
            }
            // Arguments that are not TreeNodes count as equal, as do untagged nodes whose names
            // are equal or outside these three.
            return 0;
        }
    }
}
