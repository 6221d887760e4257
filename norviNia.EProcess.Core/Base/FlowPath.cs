/*
 * Represents one route through a flow as an ordered list of EntityActivity objects and renders
 * that route as ID or name strings. Every text property walks EntityActivities in order and puts a
 * placeholder where an activity has no flow entity, so positions in the output match positions in
 * the list. ToString shows names together with IDs and turns any error into its message.
 */
using System;
using System.Collections.Generic;

namespace norviNia.EProcess.Core.Base
{
    public class FlowPath
    {
        private List<EntityActivity> _entityActivities = new List<EntityActivity>();

        public FlowPath() { }

        #region --Clone---

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public FlowPath Clone()
        {
            // This is a shallow copy: the new path has its own list, so adding or removing
            // activities leaves this path unchanged, but the EntityActivity objects are the same
            // instances.
            FlowPath path = new FlowPath();
            for (int index = 0; index < this._entityActivities.Count; index++)
            {
                EntityActivity activity = this._entityActivities[index];
                path.EntityActivities.Add(activity);
            }
            return path;
        }
        #endregion

        /// <summary>
        /// 路径上的环节
        /// </summary>
        public List<EntityActivity> EntityActivities
        {
            get
            {
                return this._entityActivities;
            }
        }

        /// <summary>
        /// 获取签核环节序列ID，以逗号连接起来
        /// </summary>
        public string AllIDString
        {
            get
            {
                string id = "";
                for (int index = 0; index < this._entityActivities.Count; index++)
                {
                    EntityActivity activity = this._entityActivities[index];
                    // An activity without a flow entity contributes "nvl". Example: IDs A and B
                    // followed by an empty activity build "A,B,nvl,", and TrimEnd strips the
                    // trailing comma to give "A,B,nvl"; an empty path gives "".
                    if (activity.FlowEntity == null)
                    {
                        id += "nvl,";
                    }
                    else
                    {
                        id += activity.FlowEntity.ActivityItemInfo.ID + ",";
                    }
                }
                return id.TrimEnd(new char[] {','});
            }
        }

        /// <summary>
        /// 获取签核环节序列ID列表
        /// </summary>
        public List<string> AllIDList
        {
            get
            {
                List<string> list = new List<string>();
                for (int index = 0; index < this._entityActivities.Count; index++)
                {
                    EntityActivity activity = this._entityActivities[index];
                    if (activity.FlowEntity == null)
                    {
                        // A missing entity gets an empty string rather than being skipped, so each
                        // list index stays equal to its activity index.
                        list.Add("");
                    }
                    else
                    {
                        list.Add(activity.FlowEntity.ActivityItemInfo.ID);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 获取流程序列名称
        /// </summary>
        public string AllNameString
        {
            get
            {
                string nameString = "";
                for (int index = 0; index < this._entityActivities.Count; index++)
                {
                    EntityActivity activity = this._entityActivities[index];
                    if (activity.FlowEntity == null)
                    {
                        // Each activity adds "[name]->"; TrimEnd then removes the trailing '-' and
                        // '>' characters and stops at the closing bracket. Example: names X and Y
                        // give "[X]->[Y]".
                        nameString += "[nvl]->";
                    }
                    else
                    {
                        nameString += "[" + activity.FlowEntity.ActivityItemInfo.Name + "]->";
                    }
                }

                string account =  nameString.TrimEnd(new char[] { '-', '>' });
                return account;
            }
        }

        /// <summary>
        /// 获取流程序列名称和ID
        /// </summary>
        public string AllNameAndIDString
        {
            get
            {
                string nameString = "";
                for (int index = 0; index < this._entityActivities.Count; index++)
                {
                    EntityActivity activity = this._entityActivities[index];
                    if (activity.FlowEntity == null)
                    {
                        // A missing entity prints both parts as [nvl]. Example: name X with ID 1
                        // and then name Y with ID 2 give "[X][1]->[Y][2]" after trimming.
                        nameString += "[nvl][nvl]->";
                    }
                    else
                    {
                        nameString += string.Format("[{0}][{1}]" ,activity.FlowEntity.ActivityItemInfo.Name,activity.FlowEntity.ActivityItemInfo.ID)  + "->";
                    }
                }

                string account =  nameString.TrimEnd(new char[] { '-', '>' });
                return account;
            
            }
        }

        public override string ToString()
        {
            try
            {
                return this.AllNameAndIDString;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
