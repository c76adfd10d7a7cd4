using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.PriceEngine
{
    /// <summary>
    /// One row of the aircraft build fee table, keyed by plane type.
    /// </summary>
    public class BuildFeeObject: FHDBObjectBase
    {
        private string _planeType;
        /// <summary>
        /// 机型
        /// </summary>
        public string PlaneType
        {
            get { return _planeType; }
            set { _planeType = value; if (this.RecordModify) this.ModifyProperties.Add("PlaneType"); }
        }
        private int _buildFee;
        /// <summary>
        /// 基建费
        /// </summary>
        public int BuildFee
        {
            get { return _buildFee; }
            set { _buildFee = value; if (this.RecordModify) this.ModifyProperties.Add("BuildFee"); }
        }
        /// <summary>
        /// Commits one row at a time. A row that fails is skipped and the rest go on; the errors
        /// are then thrown together as PriceDBException.
        /// </summary>
        public static void InsertIntoBuildfee(List<BuildFeeObject> bfObjects)
        {
            StringBuilder sb = new StringBuilder();
            foreach (BuildFeeObject bf in bfObjects)
            {
                try
                {
                    TELSANODbTableObject.CommitSql(bf.GetInsertSql(), 1, new BuildFeeObject().GetType().Name);
                }
                catch (DBException e)
                {
                    sb.AppendLine(e.Message);
                    continue;
                }
                catch (Exception e)
                {
                    sb.AppendLine(e.Message);
                    continue;
                }
            }
            if (sb.Length > 0)
                throw new PriceDBException(sb.ToString());
        }
        /// <summary>
        /// Deletes row by row after a full select. A row that fails stops the loop, and rows
        /// already deleted stay deleted. A failed read throws PriceDBException before any row is
        /// deleted.
        /// </summary>
        public static void DeleteAllBuildFee()
        {
            try
            {
                BuildFeeObject[] bfObjects = SelectBuildFee();
                foreach (BuildFeeObject bfObject in bfObjects)
                {
                    bfObject.DeleteById();
                }
            }
            catch (DBException e)
            {
                throw new PriceDBException(e.Message);
            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
        /// <summary>
        /// Any error, including a database error, becomes PriceDBException.
        /// </summary>
        public static BuildFeeObject[] SelectBuildFee()
        {
            try
            {
                return new BuildFeeObject().Select<BuildFeeObject>();
            }
            catch (DBException e)
            {
                throw new PriceDBException(e.Message);
            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
    }
}
